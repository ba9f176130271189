/*
 * Checks weapon buying and switching through PlayerWeapons. Selected reads the index of the single
 * active weapon child, and Single throws unless exactly one child is active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : Scene
{
    static int Selected()
    {
        Transform weapons = GameObject.Find("PlayerWeapons").transform;
        return Enumerable.Range(0, weapons.childCount).Single(i => weapons.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void BloodBuysTheMagnumAndNumberKeysSelectWeapons()
    {
        Hud(11);
        var player = Get<PlayerWeapons>("PlayerWeapons");
        Assert.Equal(0, Selected());

        // 30000 blood is not enough: nothing is spent, the selection stays at 0 and no sound
        // plays.
        player.blood = 30000;
        Frames(1, "2");
        Assert.Equal(30000, player.blood);
        Assert.Equal(0, Selected());
        Assert.False(player.audio.isPlaying);

        player.blood = 30001;
        // An empty frame releases 2 first, so the next frame is a fresh press. The purchase then
        // costs 30000 and leaves 1.
        Frames(1);
        Frames(1, "2");
        Assert.Equal(1, player.blood);
        Assert.Equal("1", Text("BloodText"));
        Assert.True(player.audio.isPlaying);
        Assert.Equal(25, Get<GUITexture>("HuD_Liquide_Jauge").pixelInset.height);
        Assert.Equal(7, Selected());

        Frames(1, "1");
        Assert.Equal(0, Selected());
        Frames(1, "6");
        Assert.Equal(8, Selected());
    }

    [Fact]
    public void AScoreOf300000UpgradesEveryWeapon()
    {
        Hud(11);
        var player = Get<PlayerWeapons>("PlayerWeapons");
        player.can_use_magnum = 1;
        // A score of 300000 with the magnum allowed selects weapon 10 and sets all four upgrade
        // flags after one frame.
        GameObject.Find("Score").SendMessageUpwards("ApplyScore", 300000, SendMessageOptions.DontRequireReceiver);
        Frames(1);
        Assert.Equal(10, Selected());
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { player.cac_up, player.m16_up, player.magnum_up, player.shotgun_up });

        Frames(1, "2");
        Assert.Equal(1, Selected());
        Frames(1, "1");
        Assert.Equal(10, Selected());
    }
}
