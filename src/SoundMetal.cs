/*
 * Sets the mute state of its audio source to the received value.
 */
using System;
using UnityEngine;

[Serializable]
 public class SoundMetal : MonoBehaviour
{
	public void Update()
	{
	}

	public void ApplyMute(bool val)
	{
		base.audio.mute = val;
	}
}
