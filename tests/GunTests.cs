/*
 * Fires the three gun components from the HUD scene at a bear placed by BearAhead. It checks the
 * hit damage, the rate of fire with the trigger held, the muzzle flash, the ammo text and the
 * reload. It also checks the score, blood and fur that a kill pays.
 */
using System;
using UnityEngine;
using Xunit;

public class GunTests : Scene
{
    /// <summary>
    /// Turns Hunter_1 and its weapons to +x, with a bear ahead whose side is 2.5 units off: 4 units off
    /// along x, it never wanders.
    /// </summary>
    static VieOurs1 BearAhead(GameObject hunter)
    {
        hunter.transform.rotation = Quaternion.Euler(0, 90, 0);
        GameObject bear = Make("bear", typeof(Renderer), typeof(Collider), typeof(Rigidbody), typeof(VieOurs1));
        bear.tag = "Monstre";
        bear.transform.position = new Vector3(4, 0, 0);
        bear.GetComponent<Collider>().radius = 1.5f;
        return bear.GetComponent<VieOurs1>();
    }

    [Theory]
    [InlineData(typeof(Magnum))]
    [InlineData(typeof(machetteGun))]
    [InlineData(typeof(shotgun_2))]
    public void FireHitsAtTheGunsRateFlashesAndReloads(Type type)
    {
        GameObject hunter = Hud();
        GameObject weapon = Child(GameObject.Find("PlayerWeapons"), "gun", typeof(AudioSource), typeof(Animation));
        weapon.GetComponent<Animation>().AddClip("Take 001");
        dynamic gun = weapon.AddComponent(type);
        gun.muzzleFlash = Child(weapon, "flash", typeof(Renderer)).GetComponent<Renderer>();
        gun.bulletsPerClip = 2;
        VieOurs1 bear = BearAhead(hunter);
        // Converts the gun's times from seconds into frames at the 0.02 s per frame this test
        // counts with, so a fireRate of 0.5 would give 25.
        int rate = (int)Math.Round(gun.fireRate / 0.02f), reload = (int)Math.Round(gun.reloadTime / 0.02f), clips = gun.clips;
        Frames(30);

        Frames(1, "Fire1");
        Assert.Equal(1, gun.GetBulletsLeft());
        Assert.Equal("1", Text("Ammo_Text"));
        Assert.Equal(40 - (int)gun.damage, bear.r);
        Assert.True(gun.muzzleFlash.enabled);
        Frames(1, "Fire1");
        Assert.False(gun.muzzleFlash.enabled);

        // With the trigger held, the second shot is expected exactly rate frames after the first:
        // 1 + (rate - 3) + 2.
        Frames(rate - 3, "Fire1");
        Assert.Equal(1, gun.GetBulletsLeft());
        Frames(2, "Fire1");
        Assert.Equal(0, gun.GetBulletsLeft());
        Assert.Equal("", Text("Ammo_Text"));

        // The clip must still be empty reload - 2 frames after emptying and refilled to 2 by
        // reload + 1, using up one clip.
        Frames(reload - 2);
        Assert.Equal(0, gun.GetBulletsLeft());
        Frames(3);
        Assert.Equal(2, gun.GetBulletsLeft());
        Assert.Equal(clips - 1, gun.clips);
    }

    [Fact]
    public void ShotgunKillsTheBearAheadAndTheBearPays()
    {
        GameObject hunter = Hud();
        Child(GameObject.Find("PlayerWeapons"), "shotgun", typeof(AudioSource), typeof(Animation), typeof(shotgun_2))
            .GetComponent<Animation>().AddClip("Take 001");
        VieOurs1 bear = BearAhead(hunter);
        Frames(1);
        Frames(1, "Fire1");

        // One shot kills the bear; the gauge then reads 264 * 3600 / 250000, truncated to 3.
        Assert.Equal("6000", Text("Score"));
        Assert.Equal("3600", Text("BloodText"));
        Assert.Equal("750", Text("FourrureText"));
        Assert.Equal(3, Get<GUITexture>("HuD_Liquide_Jauge").pixelInset.height);
        Assert.Equal(3600, Get<PlayerWeapons>("PlayerWeapons").blood);
        Assert.Equal("oursMort", bear.renderer.material.mainTexture.name);
    }
}
