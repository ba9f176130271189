/*
 * A hitscan weapon with clip-based ammo. Fire paces shots by fireRate and calls FireOneShot for
 * each one. FireOneShot raycasts forward, pushes and damages whatever it hits, updates the
 * Ammo_Text counter, and starts Reload when the clip is empty. It also records the frame it fired
 * in and enables the component, so that LateUpdate shows the muzzle flash for that frame only; on
 * a later frame LateUpdate hides the flash and disables the component again.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Magnum : MonoBehaviour
{
    public float range;

    public float fireRate;

    public float force;

    public float damage;

    public int bulletsPerClip;

    public int clips;

    public int nbtotal;

    public float reloadTime;

    private ParticleEmitter hitParticles;

    public Renderer muzzleFlash;

    private int bulletsLeft;

    private float nextFireTime;

    /// <summary>
    /// The frame of the last shot; it starts at -1 so no frame matches before the first shot.
    /// </summary>
    private int m_LastFrameShot;

    public virtual void Start()
    {
        hitParticles = (ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter));
        if (hitParticles)
            hitParticles.emit = false;
        bulletsLeft = bulletsPerClip;
    }

    public virtual void LateUpdate()
    {
        if (muzzleFlash)
            if (m_LastFrameShot == Time.frameCount)
            {
                muzzleFlash.transform.localRotation = Quaternion.AngleAxis(UnityEngine.Random.value * 360, Vector3.forward);
                muzzleFlash.enabled = true;
            }
            else
            {
                muzzleFlash.enabled = false;
                // Disabling the component stops LateUpdate until FireOneShot sets enabled to true
                // again.
                this.enabled = false;
            }
    }

    public virtual void Fire()
    {
        if (bulletsLeft == 0)
            return;
        // If nextFireTime lags more than one fireRate behind, it is pulled up to the previous
        // frame so idle time cannot become a burst. For example, at Time.time 10 with nextFireTime
        // 2, it becomes 10 minus deltaTime, one shot fires, and nextFireTime ends near 10.5.
        if (!(Time.time - fireRate <= nextFireTime))
            nextFireTime = Time.time - Time.deltaTime;
        while (!(nextFireTime >= Time.time) && bulletsLeft != 0)
        {
            FireOneShot();
            nextFireTime = nextFireTime + fireRate;
        }
    }

    public virtual void FireOneShot()
    {
        audio.Play();
        Vector3 forward;
        RaycastHit hit;
        forward = transform.TransformDirection(Vector3.forward);
        hit = default(RaycastHit);
        if (Physics.Raycast(transform.position, forward, out hit, range))
        {
            if (hit.rigidbody)
                hit.rigidbody.AddForceAtPosition(force * forward, hit.point);
            if (hitParticles)
            {
                hitParticles.transform.position = hit.point;
                hitParticles.transform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
                hitParticles.Emit();
            }
            hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
        }
        bulletsLeft = checked(bulletsLeft - 1);
        GameObject.Find("Ammo_Text").SendMessageUpwards("ApplyBalle", GetBulletsLeft(), SendMessageOptions.DontRequireReceiver);
        nbtotal = checked(nbtotal - 1);
        m_LastFrameShot = Time.frameCount;
        this.enabled = true;
        // While Reload waits, bulletsLeft stays 0, so Fire returns at once.
        if (bulletsLeft == 0)
            StartCoroutine_Auto(Reload());
    }

    public virtual IEnumerator Reload()
    {
        yield return new WaitForSeconds(reloadTime);
        // With no clips left, the clip is not refilled and the weapon stays empty.
        if (clips > 0)
        {
            clips = checked(clips - 1);
            bulletsLeft = bulletsPerClip;
        }
    }

    public virtual int GetBulletsLeft()
    {
        return bulletsLeft;
    }

    public virtual void Main()
    {
    }

    public Magnum()
    {
        range = 100f;
        fireRate = 0.5f;
        force = 10f;
        damage = 10f;
        bulletsPerClip = 6;
        clips = 40;
        nbtotal = 220;
        reloadTime = 0.5f;
        m_LastFrameShot = -1;
    }
}
