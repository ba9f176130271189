/*
 * Draws a texture centred on the screen on each GUI pass. Start computes the rectangle once from
 * the screen and texture sizes with integer division: an 800-wide screen and a 32-wide texture
 * give x = 384.
 */
using System;
using UnityEngine;

[Serializable]
 public class Crosshair : MonoBehaviour
{
	public void Start()
	{
		this.position = new Rect((float)((Screen.width - this.crosshairTexture.width) / 2), (float)((Screen.height - this.crosshairTexture.height) / 2), (float)this.crosshairTexture.width, (float)this.crosshairTexture.height);
	}

	public void OnGUI()
	{
		GUI.DrawTexture(this.position, this.crosshairTexture);
	}

	public Texture2D crosshairTexture;

	public Rect position;
}
