/*
 * Tests HUD and scene scripts one at a time. Each test builds only the objects a script needs with
 * Make or Hud and sends them messages by name through SendMessageUpwards. It advances time with
 * Frames or Host.Frame(1f), then asserts on GUI texts, audio mute flags, spawned clones and
 * Application.hasQuit. Spawned prefabs are found by their "(Clone)" names among the untagged
 * objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : Scene
{
    static void Send(string name, string message, object value)
    {
        GameObject.Find(name).SendMessageUpwards(message, value, SendMessageOptions.DontRequireReceiver);
    }

    [Fact]
    public void ScoreAddsNeverFallsUnderZeroSwitchesTheMusicAndHandsOnItsTotal()
    {
        Hud(11);
        // 299990 - 300000 would be -10 and is expected to show as 0. Then 299990 + 10 reaches
        // 300000, where the metal track is expected unmuted and the polka muted.
        Send("Score", "ApplyScore", 299990);
        Send("Score", "ApplyScore", -300000);
        Assert.Equal("0", Text("Score"));
        Send("Score", "ApplyScore", 299990);
        Send("Score", "ApplyScore", 10);
        Assert.Equal("300000", Text("Score"));
        Assert.False(Get<AudioSource>("EmptyMetal").mute);
        Assert.True(Get<AudioSource>("EmptyPolka").mute);

        // The total is expected to reach PlayerWeapons.cac_up as 1 after one frame, and the music
        // to switch back between 124 and 126 frames.
        Frames(1);
        Assert.Equal(1, Get<PlayerWeapons>("PlayerWeapons").cac_up);
        Frames(123);
        Assert.False(Get<AudioSource>("EmptyMetal").mute);
        Frames(2);
        Assert.True(Get<AudioSource>("EmptyMetal").mute);
        Assert.False(Get<AudioSource>("EmptyPolka").mute);
    }

    [Fact]
    public void CountersAddReplaceAndClear()
    {
        Hud();
        // ApplyBlood adds (900 + 100 = 1000) while ApplyBloodNew replaces the count; an ammo count
        // of 0 is shown as empty text.
        Send("BloodText", "ApplyBlood", 900);
        Send("BloodText", "ApplyBlood", 100);
        Assert.Equal("1000", Text("BloodText"));
        Send("BloodText", "ApplyBloodNew", 7);
        Assert.Equal("7", Text("BloodText"));

        Send("FourrureText", "ApplyFourrure", 20);
        Send("FourrureText", "ApplyFourrure", 750);
        Assert.Equal("770", Text("FourrureText"));

        Send("Ammo_Text", "ApplyBalle", 5);
        Assert.Equal("5", Text("Ammo_Text"));
        Send("Ammo_Text", "ApplyBalle", 0);
        Assert.Equal("", Text("Ammo_Text"));
    }

    [Fact]
    public void GaugeGrowsToAtMost264PixelsAndFallsToNoLessThan25()
    {
        Hud();
        // The height is 264 * value / 250000, so 125000 gives 132. The later asserts expect it
        // capped at 264 and held at 25 rather than falling further.
        Send("HuD_Liquide_Jauge", "ApplySang", 125000);
        Assert.Equal(132, Get<GUITexture>("HuD_Liquide_Jauge").pixelInset.height);
        Send("HuD_Liquide_Jauge", "ApplySang", 250000);
        Assert.Equal(264, Get<GUITexture>("HuD_Liquide_Jauge").pixelInset.height);
        Send("HuD_Liquide_Jauge", "ApplySangMoins", -250000);
        Assert.Equal(132, Get<GUITexture>("HuD_Liquide_Jauge").pixelInset.height);
        Send("HuD_Liquide_Jauge", "ApplySangMoins", -120000);
        Assert.Equal(25, Get<GUITexture>("HuD_Liquide_Jauge").pixelInset.height);
    }

    [Theory]
    [InlineData(10)]
    [InlineData(20)]
    [InlineData(30)]
    public void AmbientSoundsPlayOneOfFiveEvery10To59Seconds(int group)
    {
        // Finds the scheduler SonBet10, 20 or 30 by name and builds its five sounds, numbered
        // group + 1 to group + 5. Each is muted first, since the assertions detect the chosen
        // sound by its being unmuted.
        Type scheduler = typeof(Score).Assembly.GetType("SonBet" + group);
        Make("sounds", scheduler);
        AudioSource[] sounds = Enumerable.Range(group + 1, 5)
            .Select(n => Make("SonBet" + n, typeof(AudioSource), scheduler.Assembly.GetType("SonBet" + n)).GetComponent<AudioSource>()).ToArray();
        foreach (AudioSource sound in sounds)
            sound.mute = true;
        Host.Frame(1f);
        Assert.Single(sounds, s => s.isPlaying && !s.mute);

        foreach (AudioSource sound in sounds)
            sound.mute = true;
        // No sound may start within the next 9 seconds, but one must within 50 more, so by 59
        // seconds after the last.
        for (int i = 0; i < 9; i++)
            Host.Frame(1f);
        Assert.All(sounds, s => Assert.True(s.mute));
        for (int i = 0; i < 50; i++)
            Host.Frame(1f);
        Assert.Contains(sounds, s => !s.mute);
    }

    [Fact]
    public void TimerSpawnsTheCreditsOnceEnlargesTheScoreAndQuits()
    {
        Make("Score", typeof(GUIText), typeof(Score));
        Timer timer = Make("Timer", typeof(GUIText), typeof(Timer)).GetComponent<Timer>();
        timer.prefabCredit = Prefab("credits");
        // At one second per frame, the credits are expected by second 302 and the quit at second
        // 331 (300 + 2 + 28 + 1).
        for (int i = 0; i < 300; i++)
            Host.Frame(1f);
        Assert.Equal("300", Text("Timer"));
        Assert.Null(GameObject.Find("credits(Clone)"));

        Host.Frame(1f);
        Host.Frame(1f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "credits(Clone)");
        Assert.Equal(24, Get<GUIText>("Score").fontSize);
        Assert.Equal(36, Get<GUIText>("Timer").fontSize);
        for (int i = 0; i < 28; i++)
            Host.Frame(1f);
        Assert.False(Application.hasQuit);
        Host.Frame(1f);
        Assert.True(Application.hasQuit);
    }

    [Theory]
    [InlineData(typeof(Crosshair))]
    [InlineData(typeof(DestroyCrosshair))]
    public void CrosshairIsCentredOnTheScreen(Type type)
    {
        dynamic crosshair = Make("crosshair", type).GetComponent(type);
        crosshair.crosshairTexture = new Texture2D(32, 33);
        Frames(1);
        Rect position = crosshair.position;
        // The expected rectangle fits a 1024 by 768 screen: (1024 - 32) / 2 = 496 and (768 - 33) /
        // 2 = 367.5, kept as 367.
        Assert.Equal(new[] { 496f, 367f, 32f, 33f }, new[] { position.x, position.y, position.width, position.height });
    }

    [Fact]
    public void WorldGeneratorSpawnsItsCountsWithinItsRange()
    {
        Make("Hunter_1");
        generateVegetation world = Make("World", typeof(generateVegetation)).GetComponent<generateVegetation>();
        world.transform.position = new Vector3(1000, 5, -1000);
        string[] plants = { "tree", "flower", "flower 2", "mineral" }, creatures = { "Cul1", "Uto", "Ours1", "Lapinou1", "Lapinou2" };
        (world.prefabTree, world.prefabflower, world.prefabflower_2, world.prefabMineral) = (Prefab("tree"), Prefab("flower"), Prefab("flower 2"), Prefab("mineral"));
        (world.Cul1, world.Uto, world.Ours1, world.Lapinou1, world.Lapinou2) = (Prefab("Cul1"), Prefab("Uto"), Prefab("Ours1"), Prefab("Lapinou1"), Prefab("Lapinou2"));
        (world.nbTree, world.nbFlower_1, world.nbFlower_2, world.nbMineral_1) = (3, 4, 5, 6);
        (world.nbCul, world.nbUto, world.nbOurs, world.nbLapin1, world.nbLapin2) = (7, 8, 9, 10, 11);
        Frames(1);

        GameObject[] spawned = GameObject.FindGameObjectsWithTag("Untagged");
        int[] counts = plants.Concat(creatures).Select(name => spawned.Count(o => o.name == name + "(Clone)")).ToArray();
        Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11 }, counts);
        foreach (GameObject o in spawned.Where(o => o.name.EndsWith("(Clone)")))
        {
            // With the world at (1000, 5, -1000), plants are expected at height 5 and creatures
            // one unit above. Positions must fall within -140 to +139 of the centre on x and z,
            // except bears on z, from -150 to +149.
            Vector3 p = o.transform.position;
            Assert.Equal(creatures.Contains(o.name.Replace("(Clone)", "")) ? 6 : 5, p.y);
            Assert.InRange(p.x, 860, 1139);
            Assert.InRange(p.z, o.name == "Ours1(Clone)" ? -1150 : -1140, o.name == "Ours1(Clone)" ? -851 : -861);
        }
    }

    [Fact]
    public void AClickRemovesTheTitleBoard()
    {
        GameObject board = Make("Title", typeof(Start));
        // The title board must be gone one frame after a mouse-down message.
        board.SendMessageUpwards("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        Frames(1);
        Assert.Null(GameObject.Find("Title"));
    }
}
