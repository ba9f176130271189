using System;
using UnityEngine;

// the main reason this script ended up in this form rather than on the particle emission
// is to control the emitter and the rocket as separate objects.
// this way the specific systems can be easier reused in later projects.

// the script disables the emitter on the child when the rocket is timed out or destroyed

// the rocket will also self destruct during its lifetime if it hits anything.



[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class Rocket : MonoBehaviour
{
	public GameObject explosion; // la figure du projectile
	public float timeOut = 3.0F;
	
	public int damage = 10; // la force de l'impact de la grenade
	
    public virtual void Start()
    {
        // The rocket removes itself after timeOut seconds if it has not hit anything first.
        Invoke("Kill", timeOut);
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        ContactPoint contact = collision.contacts[0];
        Quaternion vectorAux = Quaternion.FromToRotation(
        Vector3.up,
        contact.normal);
        GameObject gO = (GameObject)UnityEngine.Object.Instantiate(explosion, contact.point, vectorAux);
		// Only objects tagged Monstre take damage. Any other collision still explodes and kills
		// the rocket.
		if (collision.gameObject.tag == "Monstre")
        {
            collision.gameObject.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
            UnityEngine.Object.Destroy(gameObject);
        }
        // Runs on every collision.
        Kill();
    }
	// Destroy the projectile on impact because it has reached something
    public virtual void Kill()
    {
        // Stops the child emitter and detaches children so the trail stays in the scene and fades
        // out after the rocket is destroyed.
        ParticleEmitter emitter = (ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter));
        if (emitter) emitter.emit = false;
        transform.DetachChildren();
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
} // end script
