/*
 * Shows the elapsed time as text and ends play on a schedule. After 300 seconds it spawns the
 * credit prefab once and enlarges both this text and the score font. After 330 seconds it quits.
 */
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
 public class Timer : MonoBehaviour
{
	public Timer()
	{
		this.GameTime = 300;
		this.GameTimeEnd = 330;
		this.IsCredit = 1;
	}

	public void Update()
	{
		if (Time.time > (float)this.GameTime)
		{
			// IsCredit works as a one-shot flag, so the prefab is created only on the first frame
			// past 300.
			if (this.IsCredit == 1)
			{
				global::UnityEngine.Object.Instantiate(this.prefabCredit, new Vector3(0.4f, 0.3f, 0f), base.transform.rotation);
				this.IsCredit = 0;
			}
			if (Time.time > (float)this.GameTimeEnd)
			{
				Application.Quit();
			}
			else
			{
				GameObject.Find("Score").SendMessageUpwards("ApplyShowScore");
			}
			base.guiText.fontSize = 36;
			base.guiText.text = Time.time.ToString(CultureInfo.InvariantCulture);
			return;
		}
		base.guiText.text = Time.time.ToString(CultureInfo.InvariantCulture);
	}

	private int GameTime;

	private int GameTimeEnd;

	public object NbMin;

	public object NbSec;

	public int IsCredit;

	public GameObject prefabCredit;
}
