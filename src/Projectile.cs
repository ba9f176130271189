using System;
using UnityEngine;

// Simple projectile that automatically destroys itself on contact and applies damage
[Serializable]
public class Projectile : MonoBehaviour
{
	public int damage = 40;
	public GameObject explosion;
    public virtual void OnCollisionEnter(Collision collision)
    {
        // Only the first contact point is used for placing the explosion.
        ContactPoint contact = collision.contacts[0];
		
        // Damage goes only to objects tagged Monstre or Humain. Destroy takes effect at the end of
        // the frame, so the explosion below still spawns.
        if (collision.gameObject.tag == "Monstre" || collision.gameObject.tag == "Humain")
        {
            collision.gameObject.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
        Quaternion vectorAux = Quaternion.FromToRotation(
        Vector3.up,
        contact.normal);
        // The explosion's up axis is aligned with the surface normal.
        GameObject gO = (GameObject)UnityEngine.Object.Instantiate(explosion, contact.point, vectorAux);
		
        UnityEngine.Object.Destroy(gameObject);
    }
	
	
	// Destroy the projectile on impact because it has reached something


    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
