/*
 * Accumulates a blood total and sizes a GUI texture bar from it. The height is 264 × total /
 * 250000 in integer math and is capped at 264. ApplySangMoins also keeps the height at 25 or more.
 */
using System;
using UnityEngine;

[Serializable]
 public class SangHud : MonoBehaviour
{
	public void Update()
	{
	}

	public void ApplySang(int sang)
	{
		this.ScoreBlood += sang;
		// A total of 125000 gives a bar 132 pixels high.
		base.guiTexture.pixelInset = new Rect(-370f, -170f, 112f, (float)(264 * this.ScoreBlood / 250000));
		if (264 * this.ScoreBlood / 250000 > 264)
		{
			base.guiTexture.pixelInset = new Rect(-370f, -170f, 112f, 264f);
		}
	}

	public void ApplySangMoins(int sang)
	{
		this.ScoreBlood += sang;
		base.guiTexture.pixelInset = new Rect(-370f, -170f, 112f, (float)(264 * this.ScoreBlood / 250000));
		if (264 * this.ScoreBlood / 250000 < 25)
		{
			base.guiTexture.pixelInset = new Rect(-370f, -170f, 112f, 25f);
		}
		if (264 * this.ScoreBlood / 250000 > 264)
		{
			base.guiTexture.pixelInset = new Rect(-370f, -170f, 112f, 264f);
		}
	}

	private int ScoreBlood;
}
