/*
 * An explosion that acts once when it starts. It pushes and damages every rigidbody found within
 * explosionRadius. If it has a particle emitter, it emits for half a second, then schedules its
 * own destruction explosionTime seconds later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class b : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        Vector3 explosionPosition = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius);
        for (int i = 0; i < colliders.Length; i = checked(i + 1))
        {
            if (!colliders[i])
            {
                continue;
            }
            if (colliders[i].rigidbody)
            {
                colliders[i].rigidbody.AddExplosionForce(explosionPower, explosionPosition, explosionRadius, 3f);
                var closestPoint = colliders[i].rigidbody.ClosestPointOnBounds(explosionPosition);
                var distance = Vector3.Distance(closestPoint, explosionPosition);
                // Damage falls off linearly, from explosionDamage at the centre to 0 at the
                // radius. At 2 units with radius 5, it is 100 * (1 - 0.4) = 60.
                var hitPoints = 1f - Mathf.Clamp01(distance / explosionRadius);
                hitPoints *= explosionDamage;
                colliders[i].rigidbody.SendMessageUpwards("ApplyDamage", hitPoints, SendMessageOptions.DontRequireReceiver);
            }
        }
        if (particleEmitter)
        {
            particleEmitter.emit = true;
            yield return new WaitForSeconds(0.5f);
            particleEmitter.emit = false;
        }
        // The delay counts from this point, which comes after the half-second wait when there is
        // an emitter.
        UnityEngine.Object.Destroy(gameObject, explosionTime);
    }

    public virtual void Main()
    {
    }

    public float explosionRadius;

    public float explosionPower;

    public float explosionDamage;

    public float explosionTime;

    public b()
    {
        explosionRadius = 5f;
        explosionPower = 10f;
        explosionDamage = 100f;
        explosionTime = 1f;
    }
}
