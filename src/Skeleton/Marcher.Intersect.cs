using UnityEngine;

namespace Skeleton
{
    public static partial class Marcher
    {
        // Each puts on its own axis the point where the density crosses zero between the two
        // corners, linear in their densities, and takes the other coordinates from the corners.
        static void intersectxAxis(Point _p1, Point _p2, ref Vector3 _intersection)
        {
            _intersection = _p1.m_v;
            _intersection.x = Crossing(_p1.m_v.x, _p2.m_v.x, _p1.m_density, _p2.m_density);
        }

        static void intersectyAxis(Point _p1, Point _p2, ref Vector3 _intersection)
        {
            _intersection = _p1.m_v;
            _intersection.y = Crossing(_p1.m_v.y, _p2.m_v.y, _p1.m_density, _p2.m_density);
        }

        static void intersectzAxis(Point _p1, Point _p2, ref Vector3 _intersection)
        {
            _intersection = _p1.m_v;
            _intersection.z = Crossing(_p1.m_v.z, _p2.m_v.z, _p1.m_density, _p2.m_density);
        }

        static float Crossing(float _a, float _b, float _densityA, float _densityB)
        {
            return _a + (_b - _a) * _densityA / (_densityA - _densityB);
        }
    }
}
