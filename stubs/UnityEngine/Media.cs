// Stand-in for the Unity engine's media (namespace UnityEngine), not the engine: there is no renderer
// and no sound device, so texts, textures, sounds, animations and particles only keep their state.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class GUIText : Component
    {
        public string text = "";
        public int fontSize;
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class GUI
    {
        /// <summary>There is no renderer: it draws nothing.</summary>
        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
        public static bool showCursor = true;
    }

    public static class Resources
    {
        /// <summary>A Texture2D from the PNG of that name in the Resources folder beside the program, else null.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            byte[] header = new byte[24];
            using (FileStream stream = File.OpenRead(file))
                stream.ReadExactly(header);
            return new Texture2D(BigEndian(header, 16), BigEndian(header, 20)) { name = path };
        }

        static int BigEndian(byte[] bytes, int at)
        {
            return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        Material own;

        /// <summary>The renderer's own material; a copied renderer gets a copy of it.</summary>
        public Material material
        {
            get => own ??= new Material();
            set => own = value;
        }

        internal override Component Clone(GameObject owner)
        {
            var copy = (Renderer)base.Clone(owner);
            copy.own = new Material { mainTexture = material.mainTexture };
            return copy;
        }
    }

    public class AudioSource : Component
    {
        public bool mute, loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

    public class AnimationState
    {
        public string name;
        public WrapMode wrapMode;
    }

    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public bool isPlaying { get; private set; }

        /// <summary>The state of the clip of that name, or null.</summary>
        public AnimationState this[string name] => states.GetValueOrDefault(name);

        /// <summary>Gives the animation a clip of that name: for the host.</summary>
        public void AddClip(string newName)
        {
            states[newName] = new AnimationState { name = newName };
        }

        public bool Play(string animation)
        {
            isPlaying = states.ContainsKey(animation);
            return isPlaying;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;

        /// <summary>There is no renderer: no particle is drawn.</summary>
        public void Emit()
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
