// Stand-in for the engine's UnityEngine.ParticleSystem and UnityEngine.Random: plain holders of the
// particle settings (nothing is drawn) and random numbers from System.Random.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public class MainModule
        {
            public float startSize;
            public float startSpeed;
        }

        public class ShapeModule
        {
            public float radius;
        }

        public class ForceOverLifetimeModule
        {
            public float y;
        }

        public MainModule main = new MainModule();
        public ShapeModule shape = new ShapeModule();
        public ForceOverLifetimeModule forceOverLifetime = new ForceOverLifetimeModule();

        public void Play()
        {
        }

        public void Clear()
        {
        }
    }

    public static class Random
    {
        private static System.Random m_random = new System.Random();

        public static float Range(float _min, float _max)
        {
            return _min + (float)m_random.NextDouble() * (_max - _min);
        }
    }
}
