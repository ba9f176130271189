using UnityEngine;
using Xunit;

public class GunTests : Scene
{
    [Fact]
    public void MagnumKillsTheRabbitAheadAndTheRabbitPays()
    {
        GameObject hunter = Hud();
        GameObject gun = Child(GameObject.Find("PlayerWeapons"), "magnum", typeof(AudioSource), typeof(Magnum));
        GameObject rabbit = Make("rabbit", typeof(Renderer), typeof(Collider), typeof(Rigidbody), typeof(VieLapinou1));
        rabbit.tag = "Monstre";
        // Facing +x, 20 units off along x: a rabbit wanders only with the hunter within 4 units along x.
        hunter.transform.rotation = Quaternion.Euler(0, 90, 0);
        rabbit.transform.position = new Vector3(20, 0, 0);
        Frames(1);
        Frames(26, "Fire1");

        Assert.Equal("1500", Text("Score"));
        Assert.Equal("900", Text("BloodText"));
        Assert.Equal(112, Get<GUITexture>("HuD_Liquide_Jauge").pixelInset.width);
        Assert.Equal(900, Get<PlayerWeapons>("PlayerWeapons").blood);
        Assert.Equal("mort1", rabbit.GetComponent<Renderer>().material.mainTexture.name);
    }
}
