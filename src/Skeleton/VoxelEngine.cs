using System;
using UnityEngine;

namespace Skeleton
{
    /// <summary>
    /// The level's voxels. Grid point (x, y, z) sits at (x, y, z) * m_voxelSize in the world;
    /// a density of zero or less is solid, and everything outside the grid is air.
    /// </summary>
    public static class VoxelEngine
    {
        public static int m_chunkSize = 16;
        public static float m_voxelSize = 1;

        // Filled by whoever loads a level: a density and a material per grid point.
        public static float[,,] m_densities = new float[0, 0, 0];
        public static VoxelMaterial[,,] m_materials = new VoxelMaterial[0, 0, 0];

        // The density of air, given outside the grid.
        const float AIR_DENSITY = 1;

        public static float DensityAt(IntVector3 _p)
        {
            return DensityAt(_p.x, _p.y, _p.z);
        }

        // Trilinear between the eight grid points around _v.
        public static float DensityAt(Vector3 _v)
        {
            Vector3 g = _v / m_voxelSize;
            int x = (int)Math.Floor(g.x);
            int y = (int)Math.Floor(g.y);
            int z = (int)Math.Floor(g.z);
            float fx = g.x - x;
            float fy = g.y - y;
            float fz = g.z - z;
            float density = 0;
            for (int i = 0; i < 8; i++)
            {
                int dx = i & 1;
                int dy = (i >> 1) & 1;
                int dz = (i >> 2) & 1;
                float weight = (dx == 1 ? fx : 1 - fx) * (dy == 1 ? fy : 1 - fy) * (dz == 1 ? fz : 1 - fz);
                density += weight * DensityAt(x + dx, y + dy, z + dz);
            }
            return density;
        }

        public static VoxelMaterial MaterialAt(IntVector3 _p)
        {
            if (!Inside(_p.x, _p.y, _p.z)) return VoxelMaterial.Air;
            return m_materials[_p.x, _p.y, _p.z];
        }

        // The material of the nearest grid point.
        public static VoxelMaterial MaterialAt(Vector3 _v)
        {
            IntVector3 p = new IntVector3();
            p.x = (int)Math.Floor(_v.x / m_voxelSize + 0.5f);
            p.y = (int)Math.Floor(_v.y / m_voxelSize + 0.5f);
            p.z = (int)Math.Floor(_v.z / m_voxelSize + 0.5f);
            return MaterialAt(p);
        }

        // The normalised gradient of the density, by central differences one voxel either side,
        // so it points out of the solid.
        public static Vector3 NormalAt(Vector3 _v)
        {
            float h = m_voxelSize;
            Vector3 gradient = new Vector3(
                DensityAt(_v + Vector3.right * h) - DensityAt(_v + Vector3.left * h),
                DensityAt(_v + Vector3.up * h) - DensityAt(_v + Vector3.down * h),
                DensityAt(_v + Vector3.forward * h) - DensityAt(_v + Vector3.back * h));
            return gradient.normalized;
        }

        static float DensityAt(int _x, int _y, int _z)
        {
            if (!Inside(_x, _y, _z)) return AIR_DENSITY;
            return m_densities[_x, _y, _z];
        }

        static bool Inside(int _x, int _y, int _z)
        {
            return _x >= 0 && _y >= 0 && _z >= 0 && _x < m_densities.GetLength(0)
                && _y < m_densities.GetLength(1) && _z < m_densities.GetLength(2);
        }
    }
}
