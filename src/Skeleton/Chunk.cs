using System.Collections.Generic;
using UnityEngine;

namespace Skeleton
{
    /// <summary>
    /// One chunk of the level, VoxelEngine.m_chunkSize grid points a side from m_offset.
    /// </summary>
    public class Chunk
    {
        public IntVector3 m_offset;
    }

    /// <summary>
    /// What Marcher.March gives for a chunk: three vertices per triangle, their normals, and one
    /// submesh per material that indexes them.
    /// </summary>
    public class ChunkMeshData
    {
        public Vector3[] m_newVertices;
        public Vector3[] m_newNormals;
        public List<VoxelMesh> m_subMeshes;
    }

    public class VoxelMesh
    {
        public VoxelMaterial m_material;
        public List<int> m_triangleIndices = new List<int>();

        public VoxelMesh(VoxelMaterial _material)
        {
            m_material = _material;
        }
    }

    /// <summary>
    /// A grid point.
    /// </summary>
    public struct IntVector3
    {
        public int x;
        public int y;
        public int z;

        public Vector3 ToVector3()
        {
            return new Vector3(x, y, z);
        }

        public static Vector3 operator *(IntVector3 _v, float _f)
        {
            return _v.ToVector3() * _f;
        }
    }
}
