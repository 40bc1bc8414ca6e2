// Stand-in for the engine's sound (AudioClip, AudioSource): playing a clip prints its name.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip _clip, Vector3 _position, float _volume = 1f)
        {
            Console.WriteLine("Sound: " + _clip.name);
        }
    }
}
