// Stand-in for the engine's UnityEngine.Input: a tap that the host makes, seen during the frame it is made in.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        private static int m_tapFrame = -1;

        // The host's tap, at the screen's centre.
        public static void Tap()
        {
            Tap(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
        }

        // The host's tap at a point on the screen, in pixels from the bottom left.
        public static void Tap(Vector3 _position)
        {
            mousePosition = _position;
            m_tapFrame = Time.frameCount;
        }

        // True during the frame of a tap.
        public static bool GetMouseButtonDown(int _button)
        {
            return m_tapFrame == Time.frameCount;
        }
    }
}
