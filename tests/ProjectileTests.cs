/*
 * Fires rounds from a launcher on Hunter_1 and checks how they fly, what they damage, what they
 * leave behind and when they vanish. Round builds the template and Target puts a tagged body 10
 * units down +x. Launch presses Fire1 on the first of its frames, so its frame count includes the
 * firing frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProjectileTests : Scene
{
    /// <summary>A round to launch, whose explosion prefab is a blank "splash" unless it is given one.</summary>
    static GameObject Round(System.Type script, GameObject explosion = null)
    {
        GameObject round = Prefab("round", typeof(Rigidbody), typeof(Collider), script);
        round.GetComponent<Collider>().radius = 0.2f;
        // The script comes as a Type, so its explosion field is set by reflection on the component
        // just added.
        script.GetField("explosion").SetValue(round.GetComponent(script), explosion ?? Prefab("splash"));
        return round;
    }

    /// <summary>Launches the round from Hunter_1, turned to +x, at what stands 10 units ahead.</summary>
    static void Launch(GameObject round, int frames)
    {
        GameObject hunter = GameObject.Find("Hunter_1") ?? Make("Hunter_1", typeof(Collider));
        Child(hunter, "launcher", typeof(MissileLauncher)).GetComponent<MissileLauncher>().projectile = round.GetComponent<Rigidbody>();
        // Turning 90 degrees about y points forward along +x, toward Target's position.
        hunter.transform.rotation = Quaternion.Euler(0, 90, 0);
        Frames(1, "Fire1");
        Frames(frames - 1);
    }

    static T Target<T>(string tag) where T : Component
    {
        GameObject target = Make("target", typeof(Renderer), typeof(Collider), typeof(Rigidbody), typeof(T));
        target.tag = tag;
        target.transform.position = new Vector3(10, 0, 0);
        return target.GetComponent<T>();
    }

    [Fact]
    public void LauncherSendsOneRoundAlongItsForwardAxisPerPress()
    {
        Make("Hunter_1", typeof(Collider));
        GameObject round = Round(typeof(Projectile));
        Launch(round, 1);
        // Fire1 stays held for two more frames, yet only one clone may exist.
        Frames(2, "Fire1");
        GameObject clone = Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "round(Clone)");
        Assert.Equal(20, clone.GetComponent<Rigidbody>().velocity.x, 3);
        // 0.8 is 20 units per second times 0.02 seconds times two frames.
        Assert.Equal(0.8f, clone.transform.position.x, 3);
    }

    [Fact]
    public void RocketExplodesOnAMonsterAndDamagesIt()
    {
        Make("Hunter_1", typeof(Collider));
        VieOurs1 bear = Target<VieOurs1>("Monstre");
        Launch(Round(typeof(Rocket)), 30);
        Assert.Equal(30, bear.r);
        Assert.NotNull(GameObject.Find("splash(Clone)"));
        Assert.Null(GameObject.Find("round(Clone)"));
    }

    [Fact]
    public void RocketKillsItselfAfterItsTimeOut()
    {
        // With no target, the rocket is still alive after 150 frames, which is three seconds, and
        // gone within three more.
        Launch(Round(typeof(Rocket)), 150);
        Assert.NotNull(GameObject.Find("round(Clone)"));
        Frames(3);
        Assert.Null(GameObject.Find("round(Clone)"));
    }

    [Theory]
    [InlineData("Monstre", "80")]
    [InlineData("Humain", "80")]
    [InlineData("Untagged", "100")]
    public void ProjectileDamagesMonstersAndHumansOnly(string tag, string score)
    {
        Hud();
        // Score starts at 100. A hit on a Monstre or Humain lowers it to 80, and a hit on an
        // untagged target leaves it unchanged.
        GameObject.Find("Score").SendMessageUpwards("ApplyScore", 100, SendMessageOptions.DontRequireReceiver);
        Target<ViePeta>(tag);
        Launch(Round(typeof(Projectile)), 30);
        Assert.Equal(score, Text("Score"));
        Assert.NotNull(GameObject.Find("splash(Clone)"));
        Assert.Null(GameObject.Find("round(Clone)"));
    }

    [Theory]
    [InlineData("Humain", "PETA_mort_1")]
    [InlineData("Monstre", null)]
    public void BloodKillsHumansOnly(string tag, string texture)
    {
        Make("Hunter_1", typeof(Collider));
        ViePeta protester = Target<ViePeta>(tag);
        Launch(Round(typeof(Blood)), 30);
        // Only a Humain gets PETA_mort_1. A Monstre has no texture, so the expression yields null.
        Assert.Equal(texture, protester.renderer.material.mainTexture?.name);
        Assert.NotNull(GameObject.Find("splash(Clone)"));
    }

    [Fact]
    public void ExplosionDamagesRigidbodiesInItsRadiusLessWithDistance()
    {
        // Hunter_1 sits 100 units away on z, off the line of bears.
        Make("Hunter_1").transform.position = new Vector3(0, 0, 100);
        VieOurs1[] bears = new[] { 2f, 4f, 8f }.Select(x =>
        {
            VieOurs1 bear = Make("bear", typeof(Collider), typeof(Rigidbody), typeof(VieOurs1)).GetComponent<VieOurs1>();
            bear.transform.position = new Vector3(x, 0, 0);
            bear.r = 1000;
            return bear;
        }).ToArray();
        GameObject explosion = Prefab("explosion", typeof(ParticleEmitter), typeof(b));
        Object.Instantiate(explosion, Vector3.zero, Quaternion.identity);
        Frames(1);
        // Bears at 2, 4 and 8 units lose 70, 30 and 0, and the nearer bear is pushed faster along
        // +x.
        Assert.Equal(new[] { 930, 970, 1000 }, bears.Select(bear => bear.r));
        Assert.True(bears[0].rigidbody.velocity.x > bears[1].rigidbody.velocity.x);
        // The clone is still there after 75 frames in all and gone by 77.
        Frames(74);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
        Frames(2);
        Assert.Null(GameObject.Find("explosion(Clone)"));
    }
}
