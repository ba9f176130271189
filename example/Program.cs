// The game's start: does the host's part on the stand-in engine of stubs/. No scene is written:
// it lays out the game's objects with the classes of src/, runs frames from the lines typed on
// standard input ("<frames> [keys and buttons held]", "click" clicks what lies under the crosshair)
// and prints after each line what the HUD holds.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Each frame moves Time.time on by 0.02 s, so 50 frames make one second and the 330 s that
    /// Main tests for take 16500 frames.
    /// </summary>
    const float FrameLength = 0.02f;

    /// <summary>
    /// Makes an active object and adds the components in the order given; because the object is
    /// already active, each behaviour's Awake and Main run as it is added, so a component that a
    /// script reads, such as its GUIText, must come before the script in the list.
    /// </summary>
    static GameObject Make(string name, params Type[] components)
    {
        var o = new GameObject(name);
        foreach (Type type in components)
            o.AddComponent(type);
        return o;
    }

    /// <summary>An inactive object that the scripts instantiate.</summary>
    static GameObject Prefab(string name, string tag, params Type[] components)
    {
        var o = new GameObject(name) { tag = tag };
        // With the object inactive before any component is added, no behaviour here wakes; the
        // active copies that Instantiate makes wake instead. Find and FindGameObjectsWithTag skip
        // the inactive prefab itself.
        o.SetActiveRecursively(false);
        foreach (Type type in components)
            o.AddComponent(type);
        return o;
    }

    /// <summary>
    /// Places the object at height 1 over the ground point (x, z) and sets its collider's radius;
    /// the object must have a Collider, else GetComponent gives null and this throws.
    /// </summary>
    static GameObject At(GameObject o, float x, float z, float radius)
    {
        o.transform.position = new Vector3(x, 1, z);
        o.GetComponent<Collider>().radius = radius;
        return o;
    }

    /// <summary>A weapon under PlayerWeapons, with its sound, its "Take 001" animation and a muzzle flash.</summary>
    static Component Weapon(GameObject weapons, string name, Type script)
    {
        GameObject weapon = Make(name, typeof(AudioSource), typeof(Animation));
        // Animation.Play("Take 001") returns true only for a clip added like this.
        weapon.GetComponent<Animation>().AddClip("Take 001");
        weapon.transform.parent = weapons.transform;
        GameObject flash = Make("muzzle flash", typeof(Renderer));
        flash.transform.parent = weapon.transform;
        Component gun = weapon.AddComponent(script);
        // A script with no public field named muzzleFlash is passed over by the null check; where
        // the field exists it is set only after AddComponent, so the script's Awake and Main ran
        // without it and only code run from the first frame on sees it.
        script.GetField("muzzleFlash")?.SetValue(gun, flash.GetComponent<Renderer>());
        return gun;
    }

    static void Launcher(GameObject weapons, string name, params Type[] round)
    {
        // The round prefab gets Rigidbody and Collider first, then the round scripts; round[0]
        // must declare a public field named explosion, or GetField gives null and the next
        // statement throws.
        GameObject prefab = Prefab(name + " round", "Untagged", new[] { typeof(Rigidbody), typeof(Collider) }.Concat(round).ToArray());
        prefab.GetComponent<Collider>().radius = 0.2f;
        // A Rocket round gets an explosion prefab with a ParticleEmitter and b; any other round
        // type gets an empty "splash" prefab.
        round[0].GetField("explosion").SetValue(prefab.GetComponent(round[0]), round[0] == typeof(Rocket)
            ? Prefab("explosion", "Untagged", typeof(ParticleEmitter), typeof(b))
            : Prefab("splash", "Untagged"));
        ((MissileLauncher)Weapon(weapons, name, typeof(MissileLauncher))).projectile = prefab.GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Hud names the first active weapon in the order made here, and PlayerWeapons is added only
    /// after all eleven, so they are already its children when it wakes.
    /// </summary>
    static void LayOut()
    {
        GameObject hunter = At(Make("Hunter_1", typeof(Collider)), 0, 0, 0.5f);
        GameObject weapons = Make("PlayerWeapons", typeof(AudioSource));
        weapons.transform.parent = hunter.transform;
        Weapon(weapons, "machete", typeof(machetteGun));
        Weapon(weapons, "upgraded magnum", typeof(Magnum));
        Launcher(weapons, "upgraded m16", typeof(Projectile));
        Weapon(weapons, "upgraded shotgun", typeof(shotgun_2));
        Launcher(weapons, "rocket launcher", typeof(Rocket));
        Weapon(weapons, "shotgun", typeof(shotgun_2));
        Launcher(weapons, "m16", typeof(Projectile));
        Weapon(weapons, "magnum", typeof(Magnum));
        Launcher(weapons, "blood launcher", typeof(Blood));
        Weapon(weapons, "chain saw", typeof(chainSaw));
        Weapon(weapons, "upgraded machete", typeof(machetteGun));
        weapons.AddComponent<PlayerWeapons>();

        Make("Score", typeof(GUIText), typeof(Score));
        Make("BloodText", typeof(GUIText), typeof(BloodText));
        Make("FourrureText", typeof(GUIText), typeof(FourrureText));
        Make("Ammo_Text", typeof(GUIText), typeof(Ammo_Text));
        Make("HuD_Liquide_Jauge", typeof(GUITexture), typeof(SangHud));
        // The credits prefab is set after Timer has woken, so Timer's Awake and Main run without
        // it.
        Make("Timer", typeof(GUIText), typeof(Timer)).GetComponent<Timer>().prefabCredit = Prefab("credits", "Untagged");
        Make("Crosshair", typeof(Crosshair)).GetComponent<Crosshair>().crosshairTexture = new Texture2D(32, 32);
        Make("DestroyCrosshair", typeof(DestroyCrosshair)).GetComponent<DestroyCrosshair>().crosshairTexture = new Texture2D(32, 32);

        Make("EmptyPolka", typeof(AudioSource), typeof(SoundPolka));
        Make("EmptyMetal", typeof(AudioSource), typeof(SoundMetal));
        // Makes SonBet10 to SonBet15, SonBet20 to SonBet25 and SonBet30 to SonBet35, eighteen
        // objects, each with the script of that name from the assembly that holds Score; a name
        // with no such type gives null and AddComponent throws.
        foreach (int group in new[] { 10, 20, 30 })
            for (int n = group; n <= group + 5; n++)
                Make("SonBet" + n, typeof(AudioSource), typeof(Score).Assembly.GetType("SonBet" + n));

        Make("BillBoard", typeof(BillBoard));
        // Title lies on the hunter's starting forward axis, 1.2 ahead with radius 1, nearer than
        // the creatures placed 3.5 ahead.
        At(Make("Title", typeof(Collider), typeof(Start)), 0, 1.2f, 1);
        Type[] body = { typeof(Renderer), typeof(Collider), typeof(Rigidbody) };
        // The tag is set after the components have woken, so only code run from the first frame on
        // sees "Humain".
        At(Make("rival hunter", body.Append(typeof(VieChasseure)).ToArray()), -20, 30, 1).tag = "Humain";
        At(Make("protester", body.Append(typeof(ViePeta)).ToArray()), 4, 12, 1).tag = "Humain";

        Type[] creatures = { typeof(VieCul1), typeof(VieLapinou1), typeof(VieLapinou2), typeof(VieOurs1), typeof(VieUto) };
        // One inactive prefab per creature type, tagged Monstre and named after it; kinds keeps
        // the order of creatures, so indexes 0 to 4 are VieCul1, VieLapinou1, VieLapinou2,
        // VieOurs1 and VieUto, and the seven creatures placed ahead are five VieUto, one VieCul1
        // and one VieOurs1.
        GameObject[] kinds = creatures.Select(c => Prefab(c.Name, "Monstre", body.Append(c).ToArray())).ToArray();
        foreach (GameObject kind in kinds)
            kind.GetComponent<Collider>().radius = 2.5f;
        // generateVegetation wakes here, before its prefabs and counts are set, so those reach
        // only code that runs from the first frame on.
        generateVegetation world = Make("World", typeof(generateVegetation)).GetComponent<generateVegetation>();
        world.prefabTree = Prefab("tree", "Untagged");
        world.prefabflower = Prefab("flower", "Untagged");
        world.prefabflower_2 = Prefab("flower 2", "Untagged");
        world.prefabMineral = Prefab("mineral", "Untagged");
        (world.Cul1, world.Lapinou1, world.Lapinou2, world.Ours1, world.Uto) = (kinds[0], kinds[1], kinds[2], kinds[3], kinds[4]);
        world.nbTree = world.nbFlower_1 = world.nbFlower_2 = world.nbMineral_1 = 3;
        world.nbCul = world.nbLapin1 = world.nbLapin2 = world.nbOurs = world.nbUto = 2;

        // A few creatures straight ahead of the hunter, within the machete's reach.
        foreach (int kind in new[] { 4, 0, 4, 4, 3, 4, 4 })
            UnityEngine.Object.Instantiate(kinds[kind], new Vector3(0, 1, 3.5f), Quaternion.identity);
    }

    /// <summary>OnMouseDown to what lies under the crosshair, along the hunter's forward axis.</summary>
    static GameObject Click()
    {
        // The hunter's position and rotation are read at the click, which comes before the line's
        // frames run.
        Transform hunter = GameObject.Find("Hunter_1").transform;
        // A miss within 1000 units returns null, and Main then prints no click line.
        if (!Physics.Raycast(hunter.position, hunter.TransformDirection(Vector3.forward), out RaycastHit hit, 1000f))
            return null;
        // DontRequireReceiver keeps a hit with no OnMouseDown from logging an error; the message
        // also goes to the hit object's parents.
        hit.collider.gameObject.SendMessageUpwards("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        return hit.collider.gameObject;
    }

    static string Hud()
    {
        Transform weapons = GameObject.Find("PlayerWeapons").transform;
        // The first active child in the order LayOut made them, or null, printed as "none", when
        // every weapon is inactive.
        GameObject weapon = Enumerable.Range(0, weapons.childCount).Select(i => weapons.GetChild(i).gameObject).FirstOrDefault(w => w.activeSelf);
        // InvariantCulture keeps the decimal point, so after 50 frames the time prints as "1.00";
        // the two tag counts take only active objects, so the inactive Monstre prefabs are left
        // out.
        return string.Format(System.Globalization.CultureInfo.InvariantCulture,
            "time {0:F2} | score {1} | blood {2} | fur {3} | ammo {4} | gauge {5} | weapon {6} | Monstre {7} | Humain {8}",
            Time.time, Text("Score"), Text("BloodText"), Text("FourrureText"), Text("Ammo_Text"),
            GameObject.Find("HuD_Liquide_Jauge").GetComponent<GUITexture>().pixelInset.height, weapon?.name ?? "none",
            GameObject.FindGameObjectsWithTag("Monstre").Length, GameObject.FindGameObjectsWithTag("Humain").Length);
    }

    static string Text(string name)
    {
        // Find skips inactive and destroyed objects, so a HUD object that is gone or inactive
        // makes this throw.
        return GameObject.Find(name).GetComponent<GUIText>().text;
    }

    static void Main()
    {
        // A fixed seed makes each run with the same input draw the same random numbers.
        UnityEngine.Random.seed = 1;
        LayOut();
        Console.WriteLine(Hud());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line, or one whose first word is not a whole number, is skipped with no
            // output; "50 Fire1 click" clicks first, then runs 50 frames with Fire1 held.
            if (words.Length == 0 || !int.TryParse(words[0], out int frames))
                continue;
            GameObject clicked = words.Contains("click") ? Click() : null;
            // The same keys are held for each frame of the line, so GetKeyDown fires on its first
            // frame only, and not at all if the previous line held the key too: "1 escape"
            // followed by "1 escape" presses Escape once.
            string[] held = words.Skip(1).Where(w => w != "click").ToArray();
            // Stops early once a script has called Application.Quit.
            for (int i = 0; i < frames && !Application.hasQuit; i++)
                Host.Frame(FrameLength, held);
            Console.WriteLine("> " + line.Trim());
            // The is-not-null test checks the reference, so a clicked object destroyed during the
            // frames is still reported; its implicit bool then tests false and gives "now gone".
            if (clicked is not null)
                Console.WriteLine("clicked " + clicked.name + (clicked ? ", still there" : ", now gone"));
            Console.WriteLine(Hud());
            if (Application.hasQuit)
            {
                // The two ways to quit are told apart only by the clock: any quit after 330 s
                // counts as the timer's.
                Console.WriteLine(Time.time > 330f ? "The game quit at the timer's end." : "The game quit on Escape.");
                return;
            }
        }
        Console.WriteLine("End of the input.");
    }
}
