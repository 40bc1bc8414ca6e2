// Stand-in for the engine's UnityEngine.Input: a tap that the host makes, read once by the game.
namespace UnityEngine
{
    public static class Input
    {
        private static bool m_tapped;

        // The host's tap.
        public static void Tap()
        {
            m_tapped = true;
        }

        // True once after each tap.
        public static bool GetMouseButtonDown(int _button)
        {
            bool tapped = m_tapped;
            m_tapped = false;
            return tapped;
        }
    }
}
