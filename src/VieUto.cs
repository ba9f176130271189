/*
 * Health and wander behaviour for a target whose s starts at 30. While it is alive and within 6
 * units of the Hero on x, Update moves it randomly on x and z. ApplyDamage lowers s; once s is
 * below zero, it reports blood, fourrure and points to the HUD objects, loads utoMort and sets
 * IsDead, which freezes the target and blocks further damage.
 */
using System;
using UnityEngine;

[Serializable]
public class VieUto : MonoBehaviour
{
    public int s;

    public int blood;

    public int fourrure;

    public int points;

    private int IsDead;

    public GameObject Hero;

    public virtual void Update()
    {
        if (IsDead == 0)
        {
            float posX;
            Vector3 position;
            Vector3 position2;
            float posZ;
            posX = transform.position.x;
            posZ = transform.position.z;
            if (!(Mathf.Abs(posX - Hero.transform.position.x) >= 6f))
            {
                // Each axis moves back or forward with even odds, by up to 0.25 per frame: a
                // random walk with no drift away from the Hero.
                if (!(UnityEngine.Random.value <= 0.5f))
                {
                    posX = posX - 0.5f * (UnityEngine.Random.value / 2);
                }
                else
                {
                    posX = posX + 0.5f * (UnityEngine.Random.value / 2);
                }
                if (!(UnityEngine.Random.value <= 0.5f))
                {
                    posZ = posZ - 0.5f * (UnityEngine.Random.value / 2);
                }
                else
                {
                    posZ = posZ + 0.5f * (UnityEngine.Random.value / 2);
                }
                // x and z are written in separate steps, because a Vector3 read from
                // transform.position is a copy and must be assigned back.
                position = transform.position;
                position.x = posX;
                transform.position = position;
                position2 = transform.position;
                position2.z = posZ;
                transform.position = position2;
            }
        }
    }

    public virtual void ApplyDamage(float damage)
    {
        if (IsDead == 0)
        {
            // Three 10-point hits bring s to 0, which is still alive; the fourth makes it -10.
            s = checked((int)(s - damage));
            if (s < 0)
            {
                // The same blood value goes to three receivers: the gauge as ApplySang, and
                // BloodText and PlayerWeapons as ApplyBlood.
                GameObject.Find("HuD_Liquide_Jauge").gameObject.SendMessageUpwards("ApplySang", blood, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Score").gameObject.SendMessageUpwards("ApplyScore", points, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("BloodText").gameObject.SendMessageUpwards("ApplyBlood", blood, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyFourrure", fourrure, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyBlood", blood, SendMessageOptions.DontRequireReceiver);
                renderer.material.mainTexture = (Texture)Resources.Load("utoMort");
                IsDead = 1;
            }
        }
    }

    public virtual void ApplyDamageChasseur()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void ApplyBillboard()
    {
        RotateTowards(Hero.transform.position);
    }

    public virtual void RotateTowards(Vector3 position)
    {
        var vector = position - transform.position;
        vector.y = 0;
        // Skips offsets under 0.1 units, so LookRotation gets a clear direction.
        if (!(vector.magnitude >= 0.1f))
        {
            return;
        }
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vector), 5f * Time.deltaTime);
        transform.eulerAngles = new Vector3(90, transform.eulerAngles.y, (float)0);
    }

    public virtual void Main()
    {
        // Hero must be set before Update, ApplyBillboard or RotateTowards run, since they read it
        // without a check.
        Hero = UnityEngine.GameObject.Find("Hunter_1");
    }

    public VieUto()
    {
        s = 30;
        blood = 7200;
        fourrure = 100;
        points = 13000;
    }
}
