// Stand-in for the engine's sprite atlas (UnityEngine.U2D.SpriteAtlas): a plain holder.
namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
    }
}
