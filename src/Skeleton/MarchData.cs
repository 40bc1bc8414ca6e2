using UnityEngine;

namespace Skeleton
{
    /// <summary>
    /// A sample of the level: its position, density and material.
    /// </summary>
    public class Point
    {
        public Vector3 m_v;
        public float m_density;
        public VoxelMaterial m_material;
    }

    /// <summary>
    /// A mesh vertex. For a cell vertex m_edgeInfo holds the cell's crossed edges (cubeEdgeFlags)
    /// and m_index its cube index.
    /// </summary>
    public class Vertex
    {
        public Vector3 m_v;
        public Vector3 m_n;
        public VoxelMaterial m_material;
        public int m_edgeInfo;
        public int m_index;
    }

    public class Triangle
    {
        Vertex[] m_vertices = new Vertex[] { new Vertex(), new Vertex(), new Vertex() };
        public VoxelMaterial m_material;
        // Set by GenerateQuads: true fans a quad as (v0, v1, v2) and (v0, v2, v3).
        public bool m_windingOrder;

        public Vertex this[int _i]
        {
            get { return m_vertices[_i]; }
            set { m_vertices[_i] = value; }
        }
    }

    /// <summary>
    /// One layer of samples and the cell vertices built on them, m_size by m_size, x-major.
    /// </summary>
    public class Row
    {
        // GenerateQuads joins cell vertices up to index chunkSize + 1, and ComputeCubes builds a
        // cell only where the next index is still in the row, hence chunkSize + 3.
        public static int m_size = VoxelEngine.m_chunkSize + 3;
        public Point[] m_points = new Point[m_size * m_size];
        public Vertex[] m_vertices = new Vertex[m_size * m_size];
        public Vector3 m_v;
    }
}
