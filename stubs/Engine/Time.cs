// Stand-in for the engine's UnityEngine.Time: the host sets each frame's length in seconds and counts the frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 1f / 60;
        public static int frameCount = 0;
    }
}
