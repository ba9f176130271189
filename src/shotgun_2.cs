using System;
using System.Collections;
using UnityEngine;

// Attach G script to the weapon to use



[Serializable]
public class shotgun_2 : MonoBehaviour
{
	public int range = 500;
	public float fireRate = 0.1f;
	public float force = 10.0f;
	public float damage = 500.0f;

	// muzzle flash

	// Assign the flash to this variable
	public Renderer muzzleFlash;
	// gun variables
	public int bulletsPerClip = 666666;
	/// <summary>
	/// Total ammo is bulletsPerClip times clips plus the first clip.
	/// </summary>
	public int clips = 20;
	public int reloadTime = 1;
	private ParticleEmitter hitParticles;

	
	private int bulletsLeft;
	private float nextFireTime;
	private int m_LastFrameShot = -1;
	/// <summary>
	/// Plays Take 001 once per Fire and starts with particles off and a full clip.
	/// </summary>
	public virtual void Start()
	{
		animation.Stop();
		AnimationState MainTake001 = animation["Take 001"];
		MainTake001.wrapMode = WrapMode.Once;
		// We don't want to emit particles all the time, only when we hit something.
		hitParticles = (ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter));
		if (hitParticles)
			hitParticles.emit = false;
		// We start with a full clip
		bulletsLeft = bulletsPerClip;
	}
	//
	// Check if we should disable the muzzleflash
	// (only if enough frames have passed since we fired our last shot)
	//

    public virtual void LateUpdate()
    {
        // The flash shows only on the frame of a shot. Once a frame passes with no shot, the
        // component disables itself until FireOneShot re-enables it.
        if (muzzleFlash)
            if (m_LastFrameShot == Time.frameCount)
            {
                // Rotate the muzzle flash by a random angle each frame
                muzzleFlash.transform.localRotation = Quaternion.AngleAxis(
                    UnityEngine.Random.value * 360,
                    Vector3.forward);
                muzzleFlash.enabled = true;
                if (audio)
                {
                    // Starts the sound only if it is not already playing, so holding fire does not
                    // restart the clip every frame.
                    if (!audio.isPlaying)
                        audio.Play();
                    // Looping keeps the sound going for as long as shots keep landing on
                    // consecutive frames.
                    audio.loop = true;
                }

            }
            else
            {
                // Disable muzzle flash after we've just fired a shot
                muzzleFlash.enabled = false;
                enabled = false;
                if (audio)
                {
                    // Clearing loop lets the current playback finish rather than cutting it off.
                    audio.loop = false; // Stop the sound
                }
            }
    }


    //
    // Main fire function
    //

    public virtual void Fire()
    {
        // The animation plays even when the clip is empty.
        animation.Play("Take 001");
        // No bullets left, eh?
        if (bulletsLeft == 0)
            return;

        // We can only fire another shot if a certain amount of time
        // has passed after the last shot!
        if (Time.time - fireRate > nextFireTime)
            nextFireTime = Time.time - Time.deltaTime;

        // We push back time until there is one frame worth delta time left
        // The loop makes sure that framerate spikes don't produce bad results.
        while (nextFireTime < Time.time && bulletsLeft != 0)
        {
            // Catch-up firing: with fireRate 0.1 and a 0.35 s frame after a pause, nextFireTime
            // starts at now - 0.35 and four shots fire. fireRate must be above zero, or one call
            // empties the clip.
            FireOneShot();
            nextFireTime += fireRate;
        }
    }


    //
    // One particular shot is fired, evaluate raycast collisions
    //

    public virtual void FireOneShot()
    {
        Vector3 direction = transform.TransformDirection(Vector3.forward);
        RaycastHit hit = new RaycastHit();

        // The integer range of 500 is used as the ray length in world units. A miss still spends a
        // bullet.
        if (Physics.Raycast(transform.position, direction, out hit, range))
        {
            // Apply a force to the rigidbody we hit, to make it fly
            if (hit.rigidbody)
                hit.rigidbody.AddForceAtPosition(force * direction, hit.point);
            // The same particle emitter is moved to each hit point in turn.
            if (hitParticles)
            {
                hitParticles.transform.position = hit.point;
                hitParticles.transform.rotation =
                    Quaternion.FromToRotation(Vector3.up, hit.normal);
                hitParticles.Emit();
            }

            // send damage to what was hit
            hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
        }
        // Keep track of how many bullets are left in our current clip
        bulletsLeft--;
        GameObject.Find("Ammo_Text").SendMessageUpwards("ApplyBalle", GetBulletsLeft(), SendMessageOptions.DontRequireReceiver);

        // Register that we shot this frame,
        // so that the LateUpdate function enabled the muzzleflash renderer for one frame
        m_LastFrameShot = Time.frameCount;
        // Re-enables the component so LateUpdate can show the flash and sound.
        enabled = true;

        // Reload gun in reload Time
        if (bulletsLeft == 0)
            StartCoroutine_Auto(Reload());
  

    }


    // Coroutine: picks up more bullets
    public virtual IEnumerator Reload()
    {
        // reloadTime is whole seconds.
        yield return new WaitForSeconds(reloadTime);

        // There is only "clips" amount of clips in backpack, therefore
        if (clips > 0)
        {
            // subtract from clips amount of ammo we're currently carrying
            clips--;
            // With clips at 0, bulletsLeft stays 0 and Fire returns early.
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
}
