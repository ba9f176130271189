/*
 * Health and movement for a target that shuffles away from the Hero and dies after enough damage.
 * Update moves it only while IsDead is 0 and the Hero is near on the x axis. ApplyDamage lowers p;
 * once p drops below zero, it reports blood, fourrure and points to named HUD objects, swaps in
 * the mort1 texture and sets IsDead, which stops both. Hero must be set, by Main or the inspector,
 * before Update or ApplyBillboard run.
 */
using System;
using UnityEngine;

[Serializable]
public class VieLapinou1 : MonoBehaviour
{
    public int p;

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
            // Only the x distance is tested. Each step is at most 0.5 * (1 / 2) = 0.25 per frame,
            // with x moving on about 30% of frames and z on about 70%.
            if (!(Mathf.Abs(posX - Hero.transform.position.x) >= 4f))
            {
                if (!(UnityEngine.Random.value <= 0.7f))
                {
                    posX = posX - 0.5f * (UnityEngine.Random.value / 2);
                }
                if (!(UnityEngine.Random.value <= 0.3f))
                {
                    posZ = posZ - 0.5f * (UnityEngine.Random.value / 2);
                }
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
            // The float result is truncated to int. With p at 10 and damage 10, p reaches 0, which
            // still counts as alive; the next such hit gives -10 and kills.
            p = checked((int)(p - damage));
            if (p < 0)
            {
                GameObject.Find("HuD_Liquide_Jauge").gameObject.SendMessageUpwards("ApplySang", blood, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Score").gameObject.SendMessageUpwards("ApplyScore", points, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("BloodText").gameObject.SendMessageUpwards("ApplyBlood", blood, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyFourrure", fourrure, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyBlood", blood, SendMessageOptions.DontRequireReceiver);
                renderer.material.mainTexture = (Texture)Resources.Load("mort1");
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
        // Skips horizontal offsets under 0.1 units, so LookRotation always gets a usable
        // direction.
        if (!(vector.magnitude >= 0.1f))
        {
            return;
        }
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vector), 5f * Time.deltaTime);
        // Only the yaw from the slerp survives: x is pinned to 90 and z to 0.
        transform.eulerAngles = new Vector3(90, transform.eulerAngles.y, (float)0);
    }

    public virtual void Main()
    {
        Hero = UnityEngine.GameObject.Find("Hunter_1");
    }

    public VieLapinou1()
    {
        p = 10;
        blood = 900;
        fourrure = 20;
        points = 1500;
    }
}
