/*
 * Flee-and-die behaviour for a target whose r starts at 40. While it is alive and near the Hero on
 * x, Update nudges it back on x and back or forward on z. ApplyDamage subtracts from r; once r is
 * below zero, it sends blood, fourrure and points to the HUD objects, loads the oursMort texture
 * and sets IsDead, so the target stops moving and ignores further damage.
 */
using System;
using UnityEngine;

[Serializable]
public class VieOurs1 : MonoBehaviour
{
    public int r;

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
            // The x range is redrawn each frame, anywhere from 0 to 3.5 units.
            if (!(Mathf.Abs(posX - Hero.transform.position.x) >= UnityEngine.Random.value * 3.5f))
            {
                // On about 30% of frames, x steps back by up to 0.25.
                if (!(UnityEngine.Random.value <= 0.7f))
                {
                    posX = posX - 0.5f * (UnityEngine.Random.value / 2);
                }
                // z moves back by up to 0.25 on about 70% of frames and forward on the rest, so on
                // average it drifts back.
                if (!(UnityEngine.Random.value <= 0.3f))
                {
                    posZ = posZ - 0.5f * (UnityEngine.Random.value / 2);
                }
                else
                {
                    posZ = posZ + 0.5f * (UnityEngine.Random.value / 2);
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
            // Four 10-point hits bring r to 0, which is still alive; the fifth gives -10 and
            // triggers the death branch.
            r = checked((int)(r - damage));
            if (r < 0)
            {
                GameObject.Find("HuD_Liquide_Jauge").gameObject.SendMessageUpwards("ApplySang", blood, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Score").gameObject.SendMessageUpwards("ApplyScore", points, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("BloodText").gameObject.SendMessageUpwards("ApplyBlood", blood, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyFourrure", fourrure, SendMessageOptions.DontRequireReceiver);
                GameObject.Find("PlayerWeapons").gameObject.SendMessageUpwards("ApplyBlood", blood, SendMessageOptions.DontRequireReceiver);
                renderer.material.mainTexture = (Texture)Resources.Load("oursMort");
                IsDead = 1;
            }
        }
    }

    /// <summary>
    /// Removes the object whether it is alive or dead.
    /// </summary>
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
        // Only the horizontal direction matters, so y is cleared before the length test.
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

    public VieOurs1()
    {
        r = 40;
        blood = 3600;
        fourrure = 750;
        points = 6000;
    }
}
