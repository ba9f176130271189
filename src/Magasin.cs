using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
 public class Magasin : MonoBehaviour
{
	/// <summary>
	/// Empty per-frame hook; the component holds no behaviour.
	/// </summary>
	public void Update()
	{
	}
}
