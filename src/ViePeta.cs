/*
 * A target that walks toward the Hero, lowers the score when shot and plays a three-texture death
 * sequence. While IsDead is 0, Update moves it toward the Hero on x and z. ApplyDamage only sends
 * Point to Score, so damage never kills it. ApplyBlood, the message Blood sends to Humain-tagged
 * objects it hits, sets IsDead; after that, Update swaps textures on a frame counter.
 */
using System;
using UnityEngine;

[Serializable]
public class ViePeta : MonoBehaviour
{
    public int Point;

    private int IsDead;

    private int timer;

    public GameObject Hero;

    public virtual void Update()
    {
        if (IsDead == 0)
        {
            float posX;
            Vector3 position;
            Vector3 position2;
            float posZ;
            Vector3 position3;
            Vector3 position4;
            posX = transform.position.x;
            posZ = transform.position.z;
            // It moves only when the x gap is over 1 and under 6 units. Steps are fixed per frame:
            // 0.13 or 0.15 on x and 0.15 or 0.2 on z, depending on which side of the Hero it is
            // on.
            if (!(Mathf.Abs(posX - Hero.transform.position.x) >= 6f) && !(Mathf.Abs(posX - Hero.transform.position.x) <= 1f))
            {
                if (!(posX <= Hero.transform.position.x))
                {
                    position = transform.position;
                    position.x = posX - 0.13f;
                    transform.position = position;
                }
                else
                {
                    position2 = transform.position;
                    position2.x = posX + 0.15f;
                    transform.position = position2;
                }
                if (!(posZ <= Hero.transform.position.z))
                {
                    position3 = transform.position;
                    position3.z = posZ - 0.15f;
                    transform.position = position3;
                }
                else
                {
                    position4 = transform.position;
                    position4.z = posZ + 0.2f;
                    transform.position = position4;
                }
            }
        }
        else if (timer < 31)
        {
            // timer counts dead frames starting from 1. The texture changes at frames 1, 15 and
            // 30, and after timer reaches 31 nothing more happens.
            timer = checked(timer + 1);
            if (timer == 1)
                renderer.material.mainTexture = (Texture)Resources.Load("PETA_mort_1");
            if (timer == 15)
                renderer.material.mainTexture = (Texture)Resources.Load("PETA_mort_2");
            if (timer == 30)
                renderer.material.mainTexture = (Texture)Resources.Load("PETA_mort_3");
        }
    }

    public virtual void ApplyDamage(float damage)
    {
        // Point defaults to -20, so each hit lowers the score, and hits after death still count.
        GameObject.Find("Score").gameObject.SendMessageUpwards("ApplyScore", Point, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void ApplyDamageChasseur()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void ApplyBlood(int damage)
    {
        // The value passed in is ignored; any ApplyBlood message kills.
        IsDead = 1;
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
        transform.eulerAngles = new Vector3(90, transform.eulerAngles.y, (float)0);
    }

    public virtual void Main()
    {
        Hero = UnityEngine.GameObject.Find("Hunter_1");
    }

    public ViePeta()
    {
        Point = -20;
    }
}
