// Stand-in for the engine's rendering (Mesh, Renderer, MeshRenderer, MeshFilter, Camera): plain
// holders; nothing is drawn.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public Vector2[] uv = new Vector2[0];
    }

    public class Renderer : Component
    {
        public Material material;
        public bool receiveShadows;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Camera : Component
    {
    }
}
