/*
 * Drives the creature scripts through the Scene helpers. Each test builds bodies with Creature,
 * which adds a renderer, collider, rigidbody and the life component, and tags the body "Monstre".
 * It sends them damage or blood by message name through Hit and runs frames. It then asserts on
 * HUD texts, component fields, textures and whether the object can still be found. Human
 * characters are the same bodies retagged "Humain".
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CreatureTests : Scene
{
    /// <summary>
    /// The object is named after the life component's type, which is how later lookups with
    /// GameObject.Find(type.Name) locate it.
    /// </summary>
    static GameObject Creature(Type type, Vector3 position)
    {
        GameObject creature = Make(type.Name, typeof(Renderer), typeof(Collider), typeof(Rigidbody), type);
        creature.tag = "Monstre";
        creature.transform.position = position;
        return creature;
    }

    static void Hit(GameObject target, string message, object damage)
    {
        target.SendMessageUpwards(message, damage, SendMessageOptions.DontRequireReceiver);
    }

    [Theory]
    [InlineData(typeof(VieCul1), "o", "culd")]
    [InlineData(typeof(VieLapinou1), "p", "mort1")]
    [InlineData(typeof(VieLapinou2), "q", "lapinMort")]
    [InlineData(typeof(VieOurs1), "r", "oursMort")]
    [InlineData(typeof(VieUto), "s", "utoMort")]
    public void ACreatureDiesBelowZeroAndPaysOnce(Type type, string hitPoints, string deadTexture)
    {
        Hud();
        GameObject creature = Creature(type, new Vector3(50, 0, 0));
        Component life = creature.GetComponent(type);
        // Reads a public int field of the life component by reflection, so one theory covers five
        // classes whose hit-point fields have different names.
        int Field(string name) => (int)type.GetField(name).GetValue(life);
        int start = Field(hitPoints), blood = Field("blood"), fur = Field("fourrure"), points = Field("points");

        // Damage equal to the full hit points leaves the counter at 0, and nothing is expected to
        // be paid or retextured yet. So death needs a value below zero; the two hits of 1 then
        // expect it to stop at -1 and pay only once.
        Hit(creature, "ApplyDamage", (float)start); // the guns and explosions send a float
        Assert.Equal("", Text("Score"));
        Assert.Null(creature.GetComponent<Renderer>().material.mainTexture);
        Hit(creature, "ApplyDamage", 1);
        Hit(creature, "ApplyDamage", 1);

        Assert.Equal(points.ToString(), Text("Score"));
        Assert.Equal(blood.ToString(), Text("BloodText"));
        Assert.Equal(fur.ToString(), Text("FourrureText"));
        // Integer arithmetic: for 3600 blood, 264 * 3600 / 250000 = 950400 / 250000, truncated to
        // 3 pixels.
        Assert.Equal(264 * blood / 250000, Get<GUITexture>("HuD_Liquide_Jauge").pixelInset.height);
        Assert.Equal(blood, Get<PlayerWeapons>("PlayerWeapons").blood);
        Assert.Equal(fur, Get<PlayerWeapons>("PlayerWeapons").fourrure);
        Assert.Equal(-1, Field(hitPoints));
        Assert.Equal(deadTexture, creature.GetComponent<Renderer>().material.mainTexture.name);

        // A zero-damage hit from the rival hunter still removes the creature, but only after a
        // frame has run.
        Hit(creature, "ApplyDamageChasseur", 0);
        Assert.NotNull(GameObject.Find(type.Name));
        Frames(1);
        Assert.Null(GameObject.Find(type.Name));
    }

    [Fact]
    public void ProtesterWalksUpCostsScoreOnEachHitAndDiesOfBlood()
    {
        Hud();
        GameObject.Find("Score").SendMessageUpwards("ApplyScore", 100, SendMessageOptions.DontRequireReceiver);
        GameObject protester = Creature(typeof(ViePeta), new Vector3(4, 0, 10));
        protester.tag = "Humain";
        Frames(1);
        Assert.Equal(3.87f, protester.transform.position.x, 3);
        Assert.Equal(9.85f, protester.transform.position.z, 3);

        // The score starts at 100 and the two hits of 40 are expected to cost 20 each: 100 - 20 -
        // 20 = 60.
        Hit(protester, "ApplyDamage", 40);
        Hit(protester, "ApplyDamage", 40);
        Assert.Equal("60", Text("Score"));

        Hit(protester, "ApplyBlood", 50);
        Vector3 fallen = protester.transform.position;
        Material material = protester.GetComponent<Renderer>().material;
        // After dying of blood the texture is expected to change at 1, 15 and 30 frames, while the
        // body stays where it fell.
        Frames(1);
        Assert.Equal("PETA_mort_1", material.mainTexture.name);
        Frames(14);
        Assert.Equal("PETA_mort_2", material.mainTexture.name);
        Frames(15);
        Assert.Equal("PETA_mort_3", material.mainTexture.name);
        Assert.Equal(fallen, protester.transform.position);
    }

    [Fact]
    public void RivalHunterClosesOnACreatureAndRemovesItWithinSixUnits()
    {
        Make("Hunter_1").transform.position = new Vector3(-100, 0, 0);
        GameObject bear = Creature(typeof(VieOurs1), new Vector3(10, 0, 0));
        GameObject rival = Creature(typeof(VieChasseure), Vector3.zero);
        rival.tag = "Humain";
        // The rival starts 10 units from the bear and is expected to stop at x = 4, six units
        // short, then remove the bear within two more frames.
        Frames(40);
        Assert.Equal(4f, rival.transform.position.x, 3);
        Assert.NotNull(GameObject.Find("VieOurs1"));
        Frames(2);
        Assert.Null(GameObject.Find("VieOurs1"));

        Hit(rival, "ApplyBlood", 50);
        Frames(1);
        Assert.Null(GameObject.Find("VieChasseure"));
    }

    [Fact]
    public void RivalHunterMayPickAnyCreature()
    {
        // Rebuilds the scene 40 times with two bears at equal distance on either side and collects
        // the rival's target each time; both names must appear, so the pick is not fixed to one of
        // them.
        var picked = Enumerable.Range(0, 40).Select(i =>
        {
            Host.Reset();
            Make("Hunter_1").transform.position = new Vector3(-100, 0, 0);
            Creature(typeof(VieOurs1), new Vector3(10, 0, 0)).name = "first";
            Creature(typeof(VieOurs1), new Vector3(-10, 0, 0)).name = "last";
            GameObject rival = Creature(typeof(VieChasseure), Vector3.zero);
            rival.tag = "Humain";
            Frames(1);
            return rival.GetComponent<VieChasseure>().OneMonster.name;
        }).Distinct();
        Assert.Equal(new[] { "first", "last" }, picked.OrderBy(name => name));
    }

    [Fact]
    public void BillboardTurnsTaggedObjectsToTheHunterAndEscapeQuits()
    {
        Make("Hunter_1");
        Make("BillBoard", typeof(BillBoard));
        GameObject bear = Creature(typeof(VieOurs1), new Vector3(20, 0, 0));
        GameObject protester = Creature(typeof(ViePeta), new Vector3(-20, 0, 0));
        protester.tag = "Humain";
        Frames(100);
        Assert.Equal(new Vector3(90, 270, 0).ToString(), bear.transform.eulerAngles.ToString());
        Assert.Equal(new Vector3(90, 90, 0).ToString(), protester.transform.eulerAngles.ToString());
        Assert.False(Application.hasQuit);

        Frames(1, "escape");
        Assert.True(Application.hasQuit);
    }
}
