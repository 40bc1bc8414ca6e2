using UnityEngine;

public static class SoundS
{
    // Plays the named sound once at the position.
    public static void PlaySingleShot(string _name, Vector3 _position, float _volume = 1f)
    {
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Sounds" + _name), _position, _volume);
    }
}
