/*
 * Each press of Fire1 spawns a copy of projectile at this transform and launches it at speed along
 * the local forward axis. The copy ignores collisions with the root object's collider.
 */
using System;
using UnityEngine;

[Serializable]
public class MissileLauncher : MonoBehaviour
{
    public Rigidbody projectile;

    public int speed;

    public virtual void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            var clone = (Rigidbody)UnityEngine.Object.Instantiate(projectile, transform.position, transform.rotation);
            clone.velocity = transform.TransformDirection(new Vector3(0, 0, speed));
            Physics.IgnoreCollision(clone.collider, transform.root.collider);
        }
    }

    public virtual void Main()
    {
    }

    public MissileLauncher()
    {
        speed = 20;
    }
}
