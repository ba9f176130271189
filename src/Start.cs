/*
 * Removes its own game object when it is clicked with the mouse.
 */
using System;
using UnityEngine;

[Serializable]
 public class Start : MonoBehaviour
{
	public void OnMouseDown()
	{
		global::UnityEngine.Object.Destroy(base.gameObject);
	}
}
