/*
 * A projectile that acts on its first collision. If it hits a Humain-tagged object, it sends
 * ApplyBlood with damage up that object's hierarchy. In every case it then spawns the explosion
 * prefab at the contact point and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class Blood : MonoBehaviour
{
    public int damage;

    public GameObject explosion;

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Only the first contact point is used, for both the spawn position and the surface
        // orientation.
        var hitPoint = collision.contacts[0];
        if (collision.gameObject.tag == "Humain")
        {
            collision.gameObject.SendMessageUpwards("ApplyBlood", damage, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
        var hitRotation = Quaternion.FromToRotation(Vector3.up, hitPoint.normal);
        GameObject particlesGO = (GameObject)UnityEngine.Object.Instantiate(explosion, hitPoint.point, hitRotation);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }

    public Blood()
    {
        damage = 50;
    }
}
