/*
 * Each frame this quits on Escape and sends ApplyBillboard to every object tagged Monstre or
 * Humain, so each of them can turn toward the player. RotateTowards and Billboard turn a given
 * object toward the object named Hunter_1. Billboard needs Main to have found Hunter_1 first.
 */
using System;
using UnityEngine;

[Serializable]
 public class BillBoard : MonoBehaviour
{
	public void Update()
	{
		if (Input.GetKey("escape"))
		{
			Application.Quit();
		}
		foreach (GameObject monster in GameObject.FindGameObjectsWithTag("Monstre"))
		{
			monster.SendMessageUpwards("ApplyBillboard", SendMessageOptions.DontRequireReceiver);
		}
		foreach (GameObject human in GameObject.FindGameObjectsWithTag("Humain"))
		{
			human.SendMessageUpwards("ApplyBillboard", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void RotateTowards(Vector3 position, GameObject target)
	{
		Vector3 vector = position - target.transform.position;
		vector.y = 0f;
		// Skips near-zero horizontal offsets, where LookRotation has no usable direction.
		if (vector.magnitude < 0.1f)
		{
			return;
		}
		target.transform.rotation = Quaternion.Slerp(target.transform.rotation, Quaternion.LookRotation(vector), 5f * Time.deltaTime);
		// After the partial slerp, pitch is forced to 90 and roll to 0, so only the yaw follows
		// the target.
		target.transform.eulerAngles = new Vector3(90f, target.transform.eulerAngles.y, 0f);
	}

	public void Billboard(GameObject target)
	{
		this.RotateTowards(this.Hunter_1.transform.position, target);
	}

	public void Main()
	{
		Screen.showCursor = false;
		this.Hunter_1 = GameObject.Find("Hunter_1");
	}

	private GameObject Hunter_1;
}
