/*
 * Flee-and-die logic for a target whose q starts at 200 and whose death texture is lapinMort.
 * Update steps it back on x and z on every frame the Hero is within range on x. Once q drops below
 * zero, ApplyDamage reports blood, fourrure and points to the HUD objects, then sets IsDead so
 * that movement and damage handling stop.
 */
using System;
using UnityEngine;

[Serializable]
public class VieLapinou2 : MonoBehaviour
{
    public int q;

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
            // The range is redrawn each frame from 0 to 5, so the same distance moves on some
            // frames and not others. Steps are at most 0.1 on x and 0.05 on z.
            if (!(Mathf.Abs(posX - Hero.transform.position.x) >= UnityEngine.Random.value * 5))
            {
                posX -= 0.2f * (UnityEngine.Random.value / 2);
                posZ -= 0.1f * (UnityEngine.Random.value / 2);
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
            // At 10 per hit, twenty hits leave q at 0, which is still alive; the twenty-first
            // drops it to -10.
            q = checked((int)(q - damage));
            if (q < 0)
            {
                GameObject.Find("HuD_Liquide_Jauge").gameObject.SendMessageUpwards("ApplySang", blood, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Score").gameObject.SendMessageUpwards("ApplyScore", points, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("BloodText").gameObject.SendMessageUpwards("ApplyBlood", blood, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyFourrure", fourrure, SendMessageOptions.DontRequireReceiver);
                // Each named object must exist in the scene, since every Find result is used
                // directly.
                GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyBlood", blood, SendMessageOptions.DontRequireReceiver);
                renderer.material.mainTexture = (Texture)Resources.Load("lapinMort");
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
        if (!(vector.magnitude >= 0.1f))
        {
            return;
        }
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vector), 5f * Time.deltaTime);
        // Keeps only the yaw from the slerp. A fraction of 5 * deltaTime covers about 10% of the
        // remaining turn per call at 50 frames a second.
        transform.eulerAngles = new Vector3(90, transform.eulerAngles.y, (float)0);
    }

    public virtual void Main()
    {
        Hero = UnityEngine.GameObject.Find("Hunter_1");
    }

    public VieLapinou2()
    {
        q = 200;
        blood = 1800;
        fourrure = 150;
        points = 25000;
    }
}
