/*
 * Attaches an empty per-frame update and holds no state.
 */
using System;
using UnityEngine;

[Serializable]
 public class Magasin : MonoBehaviour
{
	public void Update()
	{
	}
}
