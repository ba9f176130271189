/*
 * Keeps a non-negative score in the GUI text and forwards it to PlayerWeapons. Each score change
 * mutes EmptyPolka and unmutes EmptyMetal. Update restores the opposite state once 2.5 seconds
 * pass without a new change. ApplyShowScore enlarges the text.
 */
using System;
using UnityEngine;

[Serializable]
 public class Score : MonoBehaviour
{
	public Score()
	{
		this.timeRate = 2.5f;
	}

	public void Update()
	{
		// Once the deadline has passed, FinSon runs every frame rather than once. Because nextime
		// starts at zero, it fires from the first frame.
		if (Time.time >= this.nextime)
		{
			this.FinSon();
		}
	}

	public void ApplyScore(int Up)
	{
		this.score += Up;
		// Negative totals are clamped, so a penalty never shows below zero.
		if (this.score < 0)
		{
			this.score = 0;
		}
		base.guiText.text = "" + this.score;
		GameObject polka = GameObject.Find("EmptyPolka");
		GameObject metal = GameObject.Find("EmptyMetal");
		polka.SendMessageUpwards("ApplyMute", true, SendMessageOptions.DontRequireReceiver);
		metal.SendMessageUpwards("ApplyMute", false, SendMessageOptions.DontRequireReceiver);
		GameObject.Find("PlayerWeapons").SendMessageUpwards("ApplyScore", this.score, SendMessageOptions.DontRequireReceiver);
		this.nextime = Time.time + this.timeRate;
	}

	public void FinSon()
	{
		GameObject polka = GameObject.Find("EmptyPolka");
		GameObject metal = GameObject.Find("EmptyMetal");
		polka.SendMessageUpwards("ApplyMute", false, SendMessageOptions.DontRequireReceiver);
		metal.SendMessageUpwards("ApplyMute", true, SendMessageOptions.DontRequireReceiver);
	}

	public void ApplyShowScore()
	{
		base.guiText.fontSize = 24;
	}

	public int score;

	private float nextime;

	private float timeRate;
}
