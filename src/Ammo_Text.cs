/*
 * Displays an integer count in the attached GUI text, and clears the text when the count is zero.
 */
using System;
using UnityEngine;

[Serializable]
 public class Ammo_Text : MonoBehaviour
{
	public void Update()
	{
	}

	public void ApplyBalle(int balle)
	{
		if (balle == 0)
		{
			base.guiText.text = string.Empty;
		}
		else
		{
			base.guiText.text = "" + balle;
		}
	}
}
