// Stand-in for the Unity engine's art and sound (not Unity's code): named placeholders, no
// files; a played sound is printed.
using System;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name + " at " + volume);
        }
    }
}
