// Stand-in of the Unity engine, not the engine: the built-in components the game touches. Nothing
// is drawn, heard or simulated; they hold the state the game sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera on an active object tagged "MainCamera".
        /// </summary>
        public static Camera main => Engine.ActiveObjects().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled && c.CompareTag("MainCamera"));
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, bool> Flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            Flags[name] = value;
        }

        public bool GetBool(string name)
        {
            return Flags.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[audio] " + name + " plays " + clip.name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
