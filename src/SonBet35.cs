/*
 * Unmutes its audio source and starts playback when sent ApplyMute.
 */
using System;
using UnityEngine;

[Serializable]
 public class SonBet35 : MonoBehaviour
{
	public void Update()
	{
	}

	public void ApplyMute()
	{
		base.audio.mute = false;
		base.audio.Play();
	}
}
