/*
 * At random times, sends ApplyMute to one of five objects named SonBet11 to SonBet15, which
 * unmutes that object's sound and plays it.
 */
using System;
using UnityEngine;

[Serializable]
 public class SonBet10 : MonoBehaviour
{
	public void Update()
	{
		if (Time.time >= (float)this.nextime)
		{
			this.PlaySon();
		}
	}

	public void PlaySon()
	{
		// The next trigger is 10 to 59 whole seconds ahead, because the int Range excludes its
		// maximum. The sum is then truncated to an int.
		this.nextime = (int)(Time.time + (float)UnityEngine.Random.Range(10, 60));
		// Yields 1 to 5, so exactly one branch runs.
		int num = UnityEngine.Random.Range(1, 6);
		if (num == 1)
		{
			GameObject.Find("SonBet11").SendMessageUpwards("ApplyMute");
		}
		else if (num == 2)
		{
			GameObject.Find("SonBet12").SendMessageUpwards("ApplyMute");
		}
		else if (num == 3)
		{
			GameObject.Find("SonBet13").SendMessageUpwards("ApplyMute");
		}
		else if (num == 4)
		{
			GameObject.Find("SonBet14").SendMessageUpwards("ApplyMute");
		}
		else if (num == 5)
		{
			GameObject.Find("SonBet15").SendMessageUpwards("ApplyMute");
		}
	}

	private int nextime;
}
