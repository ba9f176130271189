/*
 * Moves a hunter toward a randomly chosen object tagged Monstre, stepping a fixed 0.1 on x and z
 * each frame. Below a distance of 6 it sends that target ApplyDamageChasseur and resets chasing,
 * so the next frame picks a new target. Damage adds Point to Score, ApplyBlood destroys the
 * hunter, and ApplyBillboard turns it toward Hunter_1, which Main finds.
 */
using System;
using UnityEngine;

[Serializable]
 public class VieChasseure : MonoBehaviour
{
	public void Update()
	{
		// chasing is 0 when no target is held. This branch picks a target, takes one step toward
		// it, then marks the chase active.
		if (this.chasing == 0)
		{
			global::UnityEngine.GameObject[] array = GameObject.FindGameObjectsWithTag("Monstre");
			// Int Range excludes the max, so any element can be picked; an empty array gives an
			// index error.
			this.OneMonster = array[UnityEngine.Random.Range(0, array.Length)];
			// The step is 0.1 whatever the gap. Within 0.1 of the target, x therefore flips from
			// side to side on each frame.
			if (base.transform.position.x > this.OneMonster.transform.position.x)
			{
				Vector3 position = base.transform.position;
				position.x = base.transform.position.x - 0.1f;
				base.transform.position = position;
			}
			else
			{
				Vector3 position2 = base.transform.position;
				position2.x = base.transform.position.x + 0.1f;
				base.transform.position = position2;
			}
			if (base.transform.position.z > this.OneMonster.transform.position.z)
			{
				Vector3 position3 = base.transform.position;
				position3.z = base.transform.position.z - 0.1f;
				base.transform.position = position3;
			}
			else
			{
				Vector3 position4 = base.transform.position;
				position4.z = base.transform.position.z + 0.1f;
				base.transform.position = position4;
			}
			this.chasing = 1;
			return;
		}
		// While chasing, the same per-axis step repeats each frame, and y never changes.
		if (base.transform.position.x > this.OneMonster.transform.position.x)
		{
			Vector3 position5 = base.transform.position;
			position5.x = base.transform.position.x - 0.1f;
			base.transform.position = position5;
		}
		else
		{
			Vector3 position6 = base.transform.position;
			position6.x = base.transform.position.x + 0.1f;
			base.transform.position = position6;
		}
		if (base.transform.position.z > this.OneMonster.transform.position.z)
		{
			Vector3 position7 = base.transform.position;
			position7.z = base.transform.position.z - 0.1f;
			base.transform.position = position7;
		}
		else
		{
			Vector3 position8 = base.transform.position;
			position8.z = base.transform.position.z + 0.1f;
			base.transform.position = position8;
		}
		// This is the Euclidean distance over all three axes. Offsets of 3 and 4 on x and z, with
		// 0 on y, give 5, which counts as a hit.
		float distance = Mathf.Sqrt(Mathf.Abs((this.OneMonster.transform.position.x - base.transform.position.x) * (this.OneMonster.transform.position.x - base.transform.position.x) + (this.OneMonster.transform.position.z - base.transform.position.z) * (this.OneMonster.transform.position.z - base.transform.position.z) + (this.OneMonster.transform.position.y - base.transform.position.y) * (this.OneMonster.transform.position.y - base.transform.position.y)));
		if (distance < 6f)
		{
			// A target with no receiver ignores the message. VieCul1 destroys itself on it.
			// Resetting chasing makes the next frame choose again.
			this.OneMonster.SendMessageUpwards("ApplyDamageChasseur", SendMessageOptions.DontRequireReceiver);
			this.chasing = 0;
		}
	}

	public void ApplyDamage(float damage)
	{
		GameObject.Find("Score").gameObject.SendMessageUpwards("ApplyScore", this.Point, SendMessageOptions.DontRequireReceiver);
	}

	public void ApplyBlood(int damage)
	{
		global::UnityEngine.Object.Destroy(base.gameObject);
	}

	public void ApplyBillboard()
	{
		// Needs Main to have set Hero.
		this.RotateTowards(this.Hero.transform.position);
	}

	public void RotateTowards(Vector3 position)
	{
		Vector3 vector = position - base.transform.position;
		vector.y = 0f;
		if (vector.magnitude < 0.1f)
		{
			return;
		}
		// Each frame closes a 5 × deltaTime fraction of the yaw gap. Pitch is then forced to 90
		// and roll to 0.
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(vector), 5f * Time.deltaTime);
		base.transform.eulerAngles = new Vector3(90f, base.transform.eulerAngles.y, 0f);
	}

	public void Main()
	{
		this.Hero = GameObject.Find("Hunter_1");
	}

	private int Point;

	private int chasing;

	public GameObject OneMonster;

	public GameObject Hero;
}
