using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
 public class SoundPolka : MonoBehaviour
{
	public void Update()
	{
	}

	/// <summary>
	/// True mutes and false unmutes; playback position is left unchanged.
	/// </summary>
	public void ApplyMute(bool val)
	{
		base.audio.mute = val;
	}
}
