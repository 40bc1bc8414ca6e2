// Stand-in for the engine's UnityEngine.Screen: the size in pixels, set by the host.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }
}
