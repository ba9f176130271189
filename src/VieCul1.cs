/*
 * A monster that jitters randomly while Hunter_1 is within 6 units along x, and faces the player
 * through ApplyBillboard. Once its health drops below zero, it reports blood, points and fur to
 * the HUD gauge, score, blood text and weapon objects, swaps its texture to culd, and stops
 * moving. A hunter's ApplyDamageChasseur destroys it at once.
 */
using System;
using UnityEngine;

[Serializable]
 public class VieCul1 : MonoBehaviour
{
	public VieCul1()
	{
		this.o = 20;
		this.blood = 3600;
		this.fourrure = 100;
		this.points = 2500;
	}

	public void Update()
	{
		if (this.IsDead == 0)
		{
			float num = base.transform.position.x;
			float num2 = base.transform.position.z;
			float num3 = Mathf.Abs(num - this.Hero.transform.position.x);
			// Only the x gap is checked, so the distance along z does not matter.
			if (num3 < 6f)
			{
				if (UnityEngine.Random.value > 0.5f)
				{
					num -= 0.1f * (UnityEngine.Random.value / 2f);
				}
				else
				{
					num += 0.1f * (UnityEngine.Random.value / 2f);
				}
				// Each axis moves at most 0.05 per frame. z shifts down with probability 0.6 and
				// up with 0.4, so on average it drifts toward negative z.
				if (UnityEngine.Random.value > 0.4f)
				{
					num2 -= 0.1f * (UnityEngine.Random.value / 2f);
				}
				else
				{
					num2 += 0.1f * (UnityEngine.Random.value / 2f);
				}
				Vector3 position = base.transform.position;
				position.x = num;
				base.transform.position = position;
				Vector3 position2 = base.transform.position;
				position2.z = num2;
				base.transform.position = position2;
			}
		}
	}

	public void ApplyBillboard()
	{
		this.RotateTowards(this.Hero.transform.position);
	}

	public void ApplyDamage(float damage)
	{
		if (this.IsDead == 0)
		{
			// Damage is subtracted as a float and then truncated, so health 20 hit by 7.5 becomes
			// 12. Death needs o below zero, so a health of exactly 0 still lives.
			this.o = (int)(this.o - damage);
			if (this.o < 0)
			{
				GameObject.Find("HuD_Liquide_Jauge").gameObject.SendMessageUpwards("ApplySang", this.blood, SendMessageOptions.DontRequireReceiver);
				GameObject.Find("Score").gameObject.SendMessageUpwards("ApplyScore", this.points, SendMessageOptions.DontRequireReceiver);
				GameObject.Find("BloodText").gameObject.SendMessageUpwards("ApplyBlood", this.blood, SendMessageOptions.DontRequireReceiver);
				GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyFourrure", this.fourrure, SendMessageOptions.DontRequireReceiver);
				GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyBlood", this.blood, SendMessageOptions.DontRequireReceiver);
				base.renderer.material.mainTexture = (Texture)Resources.Load("culd");
				// Setting IsDead after the messages blocks any further damage reports and stops
				// movement.
				this.IsDead = 1;
			}
		}
	}

	public void ApplyDamageChasseur()
	{
		global::UnityEngine.Object.Destroy(base.gameObject);
	}

	public void RotateTowards(Vector3 position)
	{
		Vector3 vector = position - base.transform.position;
		vector.y = 0f;
		if (vector.magnitude < 0.1f)
		{
			return;
		}
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(vector), 5f * Time.deltaTime);
		base.transform.eulerAngles = new Vector3(90f, base.transform.eulerAngles.y, 0f);
	}

	public void Main()
	{
		this.Hero = GameObject.Find("Hunter_1");
	}

	public int o;

	public int blood;

	public int fourrure;

	public int points;

	private int IsDead;

	public GameObject Hero;
}
