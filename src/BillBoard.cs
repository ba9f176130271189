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
		// Every tagged object is asked each frame to face the player; objects without the handler
		// are skipped.
		foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("Monstre"))
		{
			gameObject.SendMessageUpwards("ApplyBillboard", SendMessageOptions.DontRequireReceiver);
		}
		foreach (GameObject gameObject2 in GameObject.FindGameObjectsWithTag("Humain"))
		{
			gameObject2.SendMessageUpwards("ApplyBillboard", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void RotateTowards(Vector3 position, GameObject arg2)
	{
		Vector3 vector = position - arg2.transform.position;
		// Flattening the direction keeps the turn to the horizontal plane.
		vector.y = 0f;
		// Below 0.1 units LookRotation would get a near-zero vector, so no turn is made.
		if (vector.magnitude < 0.1f)
		{
			return;
		}
		arg2.transform.rotation = Quaternion.Slerp(arg2.transform.rotation, Quaternion.LookRotation(vector), 5f * Time.deltaTime);
		// Forces pitch to 90 degrees so the flat sprite stays upright after the slerp.
		arg2.transform.eulerAngles = new Vector3(90f, arg2.transform.eulerAngles.y, 0f);
	}

	public void Billboard(GameObject arg1)
	{
		this.RotateTowards(this.Hunter_1.transform.position, arg1);
	}

	/// <summary>
	/// UnityScript entry point, run at load, before Billboard can use Hunter_1.
	/// </summary>
	public void Main()
	{
		Screen.showCursor = false;
		this.Hunter_1 = GameObject.Find("Hunter_1");
	}

	private GameObject Hunter_1;
}
