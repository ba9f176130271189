using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
 public class Start : MonoBehaviour
{
	/// <summary>
	/// A click removes this object for good.
	/// </summary>
	public void OnMouseDown()
	{
		global::UnityEngine.Object.Destroy(base.gameObject);
	}
}
