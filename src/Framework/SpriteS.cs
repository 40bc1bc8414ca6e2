using UnityEngine;

public static class SpriteS
{
    // The named frame of the sprite atlas (the art is missing: a blank placeholder of that name).
    public static Sprite GetFrame(string _name)
    {
        return Resources.Load<Sprite>(_name);
    }
}
