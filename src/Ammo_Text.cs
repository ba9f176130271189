using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
 public class Ammo_Text : MonoBehaviour
{
	public void Update()
	{
	}

	public void ApplyBalle(int balle)
	{
		// Zero clears the label instead of showing 0.
		if (balle == 0)
		{
			base.guiText.text = string.Empty;
		}
		else
		{
			base.guiText.text = RuntimeServices.op_Addition(string.Empty, balle);
		}
	}
}
