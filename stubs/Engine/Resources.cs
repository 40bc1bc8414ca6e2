// Stand-in for the engine's assets (Resources, Material, Shader, Texture2D, TextAsset, Sprite): the
// art is missing, so Resources.Load gives a blank placeholder named after its path.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string _path) where T : Object, new()
        {
            T asset = new T();
            asset.name = _path;
            return asset;
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string _name)
        {
            return new Shader { name = _name };
        }
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
    }

    public class Texture2D : Object
    {
    }

    public class TextAsset : Object
    {
        public string text = "";
    }

    public class Sprite : Object
    {
    }
}
