/*
 * Gives every test a blank scene and helpers to build objects, templates, child objects and the
 * HUD, and to step frames with keys held. The constructor resets the shared host. Test
 * parallelization is off, so one test's frames never run against another test's objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene of the stand-in engine and lays out what its job reaches.</summary>
public abstract class Scene
{
    protected Scene()
    {
        // xUnit builds a new instance for each test, so this reset runs before each one.
        Host.Reset();
    }

    protected static GameObject Make(string name, params Type[] components)
    {
        var o = new GameObject(name);
        foreach (Type type in components)
            o.AddComponent(type);
        return o;
    }

    /// <summary>An inactive object to instantiate.</summary>
    protected static GameObject Prefab(string name, params Type[] components)
    {
        var o = new GameObject(name);
        // The object is deactivated before any component is added, so the template stays inactive
        // while it is built.
        o.SetActiveRecursively(false);
        foreach (Type type in components)
            o.AddComponent(type);
        return o;
    }

    protected static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject o = Make(name, components);
        o.transform.parent = parent.transform;
        return o;
    }

    protected static void Frames(int count, params string[] held)
    {
        // Each frame advances 0.02 seconds, so 50 frames make one second. held names the buttons
        // or keys that are down during every one of them.
        for (int i = 0; i < count; i++)
            Host.Frame(0.02f, held);
    }

    /// <summary>
    /// Hunter_1 with PlayerWeapons over that many blank weapons, and the HUD, music and counters that
    /// a kill reaches.
    /// </summary>
    protected static GameObject Hud(int weapons = 0)
    {
        GameObject hunter = Make("Hunter_1", typeof(Collider));
        GameObject holder = Child(hunter, "PlayerWeapons", typeof(AudioSource));
        for (int i = 0; i < weapons; i++)
            Child(holder, "weapon " + i);
        // The component is attached only after the weapon children exist, so it finds them already
        // in place.
        holder.AddComponent<PlayerWeapons>();
        Make("Score", typeof(GUIText), typeof(Score));
        Make("BloodText", typeof(GUIText), typeof(BloodText));
        Make("FourrureText", typeof(GUIText), typeof(FourrureText));
        Make("Ammo_Text", typeof(GUIText), typeof(Ammo_Text));
        Make("HuD_Liquide_Jauge", typeof(GUITexture), typeof(SangHud));
        Make("EmptyPolka", typeof(AudioSource), typeof(SoundPolka));
        Make("EmptyMetal", typeof(AudioSource), typeof(SoundMetal));
        return hunter;
    }

    protected static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Get<GUIText>(name).text;
    }

    protected static int Count(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }
}
