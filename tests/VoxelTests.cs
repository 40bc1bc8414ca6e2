/*
 * Checks the voxel mesher against densities written straight into VoxelEngine's static arrays,
 * negative inside solid and positive outside. Marcher.March builds one chunk at a given offset.
 * Its vertices, normals, winding and per-material submeshes are compared with an analytic ground
 * plane joined to a sphere, and one-voxel floors confirm that every layer of a chunk is sampled.
 * Further tests solve the Schmitz vertex for three planes and check that the lookup tables agree
 * with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Skeleton;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class VoxelTests
    {
        /// <summary>
        /// The sphere's centre. With radius 5 its bottom reaches y 11, above the ground surface at
        /// 5.25.
        /// </summary>
        static readonly Vector3 CENTRE = new Vector3(17, 16, 17);

        // Fills an _n-point level; _density gives a point's density and material.
        static void Level(int _n, Func<Vector3, (float, VoxelMaterial)> _density)
        {
            // Level replaces both static arrays, so each call fully resets the level the mesher
            // reads.
            VoxelEngine.m_densities = new float[_n, _n, _n];
            VoxelEngine.m_materials = new VoxelMaterial[_n, _n, _n];
            for (int x = 0; x < _n; x++)
                for (int y = 0; y < _n; y++)
                    for (int z = 0; z < _n; z++)
                        (VoxelEngine.m_densities[x, y, z], VoxelEngine.m_materials[x, y, z]) = _density(new Vector3(x, y, z));
        }

        static ChunkMeshData March(int _x, int _y, int _z)
        {
            return Marcher.March(new Chunk { m_offset = new IntVector3 { x = _x, y = _y, z = _z } });
        }

        // The ground below y 5.25 and a wall sphere of radius 5 above it: the nearest surface's
        // material, outward normal and distance.
        static (VoxelMaterial, Vector3, float) Surface(Vector3 _v)
        {
            float sphere = (_v - CENTRE).magnitude - 5;
            float ground = _v.y - 5.25f;
            // Whichever signed distance is smaller marks the nearer surface, and that surface
            // supplies the material and the outward normal.
            if (sphere < ground) return (VoxelMaterial.Wall, (_v - CENTRE).normalized, Math.Abs(sphere));
            return (VoxelMaterial.Ground, Vector3.up, Math.Abs(ground));
        }

        [Fact]
        public void AGroundAndASphereMarchedChunkByChunkGiveTheirSurfaces()
        {
            // The density is the signed distance to the union of the ground and the sphere, and
            // each point takes the material of the nearer surface.
            Level(35, v => (Math.Min((v - CENTRE).magnitude - 5, v.y - 5.25f), Surface(v).Item1));
            HashSet<VoxelMaterial> seen = new HashSet<VoxelMaterial>();
            // Eight chunks, at offsets 1 and 17 along each axis.
            foreach (int[] o in new[] { 1, 17 }.SelectMany(x => new[] { 1, 17 }.SelectMany(y => new[] { 1, 17 }.Select(z => new[] { x, y, z }))))
            {
                ChunkMeshData mesh = March(o[0], o[1], o[2]);
                // Each material appears in at most one submesh of a chunk.
                Assert.Equal(mesh.m_subMeshes.Count, mesh.m_subMeshes.Select(m => m.m_material).Distinct().Count());
                foreach (VoxelMesh sub in mesh.m_subMeshes)
                {
                    seen.Add(sub.m_material);
                    List<int> t = sub.m_triangleIndices;
                    for (int i = 0; i < t.Count; i++)
                    {
                        Vector3 v = mesh.m_newVertices[t[i]];
                        (VoxelMaterial material, Vector3 outward, float distance) = Surface(v);
                        Assert.Equal(material, sub.m_material);
                        // Vertices must lie within 0.25 of the analytic surface.
                        Assert.True(distance < 0.25f, v + " is off the surface");
                        // A dot product above 0.5 keeps each normal within 60 degrees of the true
                        // outward direction.
                        Assert.True(Vector3.Dot(mesh.m_newNormals[t[i]], outward) > 0.5f);
                        if (i % 3 == 0)
                        {
                            // The engine's front face: (b - a) x (c - a), out of the solid.
                            Vector3 a = mesh.m_newVertices[t[i]], b = mesh.m_newVertices[t[i + 1]], c = mesh.m_newVertices[t[i + 2]];
                            Assert.True(Vector3.Dot(Vector3.Cross(b - a, c - a), outward) > 0);
                        }
                    }
                }
            }
            Assert.Equal(new[] { VoxelMaterial.Wall, VoxelMaterial.Ground }.OrderBy(m => m), seen.OrderBy(m => m));

            // A chunk starting at y 40, above every surface, yields no geometry.
            ChunkMeshData air = March(1, 40, 1);
            Assert.Empty(air.m_newVertices);
            Assert.Empty(air.m_subMeshes);
        }

        [Fact]
        public void EveryLayerOfAChunkIsSampled()
        {
            // A one-voxel floor at each height in the chunk gets its top and bottom faces.
            for (int k = 2; k < 17; k++)
            {
                // The slab between k − 0.5 and k + 0.5 is solid, so k = 5 must give vertices only
                // at 4.5 and 5.5.
                Level(22, v => (Math.Abs(v.y - k) - 0.5f, VoxelMaterial.Ground));
                ChunkMeshData mesh = March(2, 2, 2);
                Assert.Equal(new[] { k - 0.5f, k + 0.5f }, mesh.m_newVertices.Select(v => v.y).Distinct().OrderBy(y => y));
            }
        }

        [Fact]
        public void SchmitzVertexIsTheMeetingPointOfThePlanes()
        {
            // With no intersection data the vertex falls back to the origin.
            Assert.Equal(Vector3.zero, Marcher.SchmitzVertexFromHermiteData(new Marcher.HermiteData(), 0.001f));

            Marcher.HermiteData data = new Marcher.HermiteData();
            // Each point paired with an axis normal defines a plane: x = 1, y = 2 and z = 3, which
            // meet at (1, 2, 3).
            data.IntersectionPoints.AddRange(new[] { new Vector3(1, 5, 5), new Vector3(0, 2, 0), new Vector3(4, 0, 3) });
            data.GradientVectors.AddRange(new[] { Vector3.right, Vector3.up, Vector3.forward });
            Vector3 vertex = Marcher.SchmitzVertexFromHermiteData(data, 0.001f);
            Assert.True(Vector3.Distance(vertex, new Vector3(1, 2, 3)) < 0.05f, vertex.ToString());
        }

        [Fact]
        public void TheTablesAgreeWithOneAnother()
        {
            for (int e = 0; e < 12; e++)
            {
                for (int i = 0; i < 3; i++)
                {
                    // An edge's direction must equal the offset of its second corner minus the
                    // offset of its first.
                    Assert.Equal(Tables.edgeDirection[e, i],
                        Tables.vertexOffset[Tables.edgeConnection[e, 1], i] - Tables.vertexOffset[Tables.edgeConnection[e, 0], i]);
                }
            }
            for (int cube = 0; cube < 256; cube++)
            {
                int flags = 0;
                for (int e = 0; e < 12; e++)
                {
                    // An edge is flagged when its two corners fall on different sides of the
                    // surface. For cube 1, only the edges touching corner 0 are flagged.
                    if (((cube >> Tables.edgeConnection[e, 0]) & 1) != ((cube >> Tables.edgeConnection[e, 1]) & 1)) flags |= 1 << e;
                }
                Assert.Equal(flags, Tables.cubeEdgeFlags[cube]);

                // Each row uses exactly the flagged edges, in whole triangles, and ends with -1.
                int n = 0, used = 0;
                while (Tables.triangleConnectionTable[cube, n] >= 0) used |= 1 << Tables.triangleConnectionTable[cube, n++];
                // The row holds whole triangles and reaches its −1 within sixteen entries.
                Assert.True(n % 3 == 0 && n < 16, "row " + cube);
                Assert.Equal(flags, used);
            }
        }
    }
}
