/*
 * Turns one chunk of a voxel density field into triangle mesh data grouped by material. March
 * stores the chunk, resets the scratch state and runs the dual-contouring pass. That pass sweeps
 * three rows of sampled points upward through the chunk and places one vertex in each cell the
 * surface crosses, relaxing it toward the planes given by the crossing points and gradients of its
 * edges. It then joins the vertices of the cells around each crossed edge with a quad. Every
 * triangle goes through AddTriangle into shared static vertex and normal buffers, with its indices
 * filed under a per-material submesh, and GetMeshData copies the used part out; a cube-table
 * routine and a blocky one-square-per-face routine write through the same path. All working state
 * is static, so one march must end before the next begins.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Skeleton
{

    public static partial class Marcher
    {
        /// <summary>
        /// The chunk being meshed; set by March and read for its offset by every sampling routine.
        /// </summary>
        private static Chunk m_chunk;
        //tempory variables. Allocated here for speed.
        #region tempory variables
        static UnityEngine.Vector3[] m_tempVertices = new UnityEngine.Vector3[ushort.MaxValue - 1];
        /// <summary>
        /// Normals parallel to m_tempVertices: the same index describes the same vertex.
        /// </summary>
        static UnityEngine.Vector3[] m_tempNormals = new UnityEngine.Vector3[ushort.MaxValue - 1];
        /// <summary>
        /// One VoxelMesh per distinct material; GetMeshData hands this list itself to the caller,
        /// which is why March replaces it with a new list on every call instead of clearing it.
        /// </summary>
        static List<VoxelMesh> m_tempMeshes = new List<VoxelMesh>();
        /// <summary>
        /// Buffer slots used so far; AddTriangle is its only writer besides the reset in March and
        /// adds whole triangles, so it stays a multiple of three.
        /// </summary>
        static int m_tempVertexCount = 0;

        /// <summary>
        /// The eight corners of the cube being processed, filled by ComputeCube or ComputeCubes and
        /// read straight after by the matching GenerateVertex overload.
        /// </summary>
        static Point[] m_tempCorners = new Point[8];
        /// <summary>
        /// Shared triangle that callers fill in before AddTriangle copies its three slots and
        /// material into the buffers.
        /// </summary>
        static Triangle m_tempTriangle = new Triangle();
        #endregion

        #region varibles localized for speed 
        /// <summary>
        /// Engine sizes and lookup tables are read once, when Marcher is first initialized; later
        /// changes to the engine's size values are not seen here, while the table arrays are shared
        /// by reference.
        /// </summary>
        static int chunkSize = VoxelEngine.m_chunkSize;
        static float voxelSize = VoxelEngine.m_voxelSize;
        static int[,] vertexOffset = Tables.vertexOffset;
        static int[,] edgeConnection = Tables.edgeConnection;
        static int[] cubeEdgeFlags = Tables.cubeEdgeFlags;
        static int[,] edgeDirection = Tables.edgeDirection;
        static int[,] triangleConnectionTable = Tables.triangleConnectionTable;

        /// <summary>
        /// A corner whose density magnitude is below this counts as lying on the surface, so the
        /// corner itself becomes the crossing point.
        /// </summary>
        public static float TOLERANCE_DENSITY = 0.0001f;
        /// <summary>
        /// Edge components below this in magnitude count as zero, so no intersection is computed
        /// along that axis.
        /// </summary>
        public static float TOLERANCE_COORD = 0.0001f;
        #endregion

        #region varibles localized for speed
        /// <summary>
        /// Reused holders for MarchBoxels: the current voxel index and its +x, +y and +z
        /// neighbours, rewritten on every iteration.
        /// </summary>
        static IntVector3 vIndex = new IntVector3();
        static IntVector3 vNextx = new IntVector3();
        static IntVector3 vNexty = new IntVector3();
        static IntVector3 vNextz = new IntVector3();
        #endregion

        //data stored while marching
        static Row[] rows = new Row[3];
        /// <summary>
        /// rows holds three sampled layers that MarchDualContour rotates upward; row_Save is only
        /// the temporary used during that rotation.
        /// </summary>
        static Row row_Save = new Row();

        /// <summary>
        /// Resets the count and submesh list, meshes the chunk, and returns fresh vertex and normal
        /// arrays together with the submesh list built during this call.
        /// </summary>
        public static ChunkMeshData March(Chunk _chunk)
        {
            m_chunk = _chunk;
            //init temps
            m_tempMeshes = new List<VoxelMesh>();
            // Resetting the count is enough to reuse the buffers: GetMeshData ignores anything
            // stored past it.
            m_tempVertexCount = 0;

            //march
            March();

            //return data
            return GetMeshData();
        }

        static void March()
        {
            MarchDualContour(); //best looking
        }

        #region common useful routines
        //add triangle to temp memory
        static void AddTriangle()
        {
            // Slot i of the triangle goes to buffer position count + i, but the index recorded for
            // it is count + Tables.windingOrder[i], so index order in the submesh can differ from
            // storage order; e.g. with count 6, slot 1 is stored at 7 and index 6 +
            // windingOrder[1] is recorded. All three indices use the triangle's one material, so
            // they land in the same submesh.
            for (int i = 0; i < 3; i++)//for each vertex index
            {
                m_tempVertices[m_tempVertexCount + i] = m_tempTriangle[i].m_v;
                m_tempNormals[m_tempVertexCount + i] = m_tempTriangle[i].m_n;
                AddVoxelMaterial(m_tempVertexCount + Tables.windingOrder[i], m_tempTriangle.m_material);
            }
            // Advanced only after all three slots are written, so the loop above indexes from the
            // triangle's first position.
            m_tempVertexCount += 3;
        }
        //add a material group and index
        static void AddVoxelMaterial(int _vertCount, VoxelMaterial _material)
        {
            // Linear search by material equality: the first matching group takes the index, so
            // each material has one group and groups stay in the order their materials first
            // appeared. An unseen material starts a new group holding this index.
            for (int i = 0; i < m_tempMeshes.Count; i++)// each mesh
            {
                if (_material == m_tempMeshes[i].m_material)
                {
                    m_tempMeshes[i].m_triangleIndices.Add(_vertCount);
                    return;
                }
            }
            //add group
            VoxelMesh newGroup = new VoxelMesh(_material);
            newGroup.m_triangleIndices.Add(_vertCount);
            m_tempMeshes.Add(newGroup);
        }

        //copies data from temporary arrays to the a new data container.
        static ChunkMeshData GetMeshData()
        {
            // Arrays are sized to the used count; a march that emits no triangles yields empty
            // arrays and an empty submesh list.
            ChunkMeshData meshData = new ChunkMeshData();
            meshData.m_newVertices = new Vector3[m_tempVertexCount];
            meshData.m_newNormals = new Vector3[m_tempVertexCount];

            // Only the used prefix of each scratch buffer is copied.
            System.Array.Copy(m_tempVertices, meshData.m_newVertices, m_tempVertexCount);
            System.Array.Copy(m_tempNormals, meshData.m_newNormals, m_tempVertexCount);
            //copye pointers to lists rather than copying contents
            meshData.m_subMeshes = m_tempMeshes;
            return meshData;
        }
        #endregion

        /// <summary>
        /// Blocky meshing over voxel indices from the chunk offset up to offset + chunkSize - 1 on
        /// each axis. Each voxel's density is compared with its +x, +y and +z neighbours, and a
        /// square is emitted wherever one side is &lt;= 0 and the other &gt; 0. Densities &lt;= 0
        /// count as inside here, and every face is built from the inside voxel, using that voxel's
        /// index and material.
        /// </summary>
        static void MarchBoxels()
        {
            for (int zi = m_chunk.m_offset.z; zi < m_chunk.m_offset.z + chunkSize; zi++)
            {
                for (int yi = m_chunk.m_offset.y; yi < m_chunk.m_offset.y + chunkSize; yi++)
                {
                    for (int xi = m_chunk.m_offset.x; xi < m_chunk.m_offset.x + chunkSize; xi++)
                    {
                        //set local indexes 
                        vIndex.x = xi;//     0 0 0     index.z = -1
                        vIndex.y = yi;//    index     index.z = 0
                        vIndex.z = zi;//    0 0 0     index.z = 1
                        vNextx.x = vIndex.x + 1;
                        vNextx.y = vIndex.y;
                        vNextx.z = vIndex.z;
                        vNexty.x = vIndex.x;
                        vNexty.y = vIndex.y + 1;
                        vNexty.z = vIndex.z;
                        vNextz.x = vIndex.x;
                        vNextz.y = vIndex.y;
                        vNextz.z = vIndex.z + 1;

                        //sample all densities
                        indexD = VoxelEngine.DensityAt(vIndex);
                        // Each neighbour is sampled at its own index, one step up on a single
                        // axis.
                        nextxD = VoxelEngine.DensityAt(vNextx);
                        nextyD = VoxelEngine.DensityAt(vNexty);
                        nextzD = VoxelEngine.DensityAt(vNextz);

                        //if nothing on voxel borders, skip iteration
                        if (((indexD > 0.0f) & (nextxD > 0.0f) & (nextyD > 0.0f) & (nextzD > 0.0f))
                            || ((indexD < 0.0f) & (nextxD < 0.0f) & (nextyD < 0.0f) & (nextzD < 0.0f)))
                            continue;
                        //create faces where required
                        if (indexD <= 0)//positive face on this then negative on next x
                        {
                            // Reached unless all four samples are strictly positive or all
                            // strictly negative, so a zero sample always gets here. This voxel is
                            // inside, and each neighbour with positive density gets a face on this
                            // voxel's side that looks toward it.
                            VoxelMaterial material = VoxelEngine.MaterialAt(vIndex);
                            //add faces to mesh

                            //positive x
                            if (nextxD > 0)
                            {
                                Square(vIndex, material, UnityEngine.Vector3.right, vertPos.rightBotBack, vertPos.rightBotFront, vertPos.rightTopFront, vertPos.rightTopBack, true);
                            }
                            //positive y
                            if (nextyD > 0)
                            {
                                Square(vIndex, material, UnityEngine.Vector3.up, vertPos.leftTopFront, vertPos.leftTopBack, vertPos.rightTopBack, vertPos.rightTopFront, true);
                            }
                            //positive z
                            if (nextzD > 0)
                            {
                                Square(vIndex, material, UnityEngine.Vector3.forward, vertPos.leftBotBack, vertPos.leftTopBack, vertPos.rightTopBack, vertPos.rightBotBack, false);
                            }
                        }
                        else if (indexD > 0)//negative face on this so no negative on next face x
                        {
                            // This voxel is outside, so each neighbour at or below zero gets the
                            // face on its own side that looks back toward this voxel, placed from
                            // the neighbour's index and coloured with its material.
                            if (nextxD <= 0)//negative x face
                            {
                                Square(vNextx, VoxelEngine.MaterialAt(vNextx), UnityEngine.Vector3.left, vertPos.leftBotBack, vertPos.leftBotFront, vertPos.leftTopFront, vertPos.leftTopBack, false);
                            }
                            if (nextyD <= 0)//negative y face
                            {
                                Square(vNexty, VoxelEngine.MaterialAt(vNexty), UnityEngine.Vector3.down, vertPos.leftBotBack, vertPos.leftBotFront, vertPos.rightBotFront, vertPos.rightBotBack, true);
                            }
                            if (nextzD <= 0)//negative z face
                            {
                                Square(vNextz, VoxelEngine.MaterialAt(vNextz), UnityEngine.Vector3.back, vertPos.leftBotFront, vertPos.leftTopFront, vertPos.rightTopFront, vertPos.rightBotFront, true);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Density samples for the current MarchBoxels voxel and its three neighbours.
        /// </summary>
        static float indexD;
        static float nextxD;
        static float nextyD;
        static float nextzD;
        /// <summary>
        /// Base position of the square currently being built in Square.
        /// </summary>
        static Vector3 p1;

        /// <summary>
        /// Corner names whose integer values select rows of Tables.vertexOffset, so the enum order
        /// must match the table's corner order.
        /// </summary>
        enum vertPos { leftBotFront, rightBotFront, rightTopFront, leftTopFront, leftBotBack, rightBotBack, rightTopBack, leftTopBack }

        /// <summary>
        /// Adds 2 triangles in correct order using vertice positions + the offset given.
        /// </summary>
        static void Square(IntVector3 _p1, VoxelMaterial _material, Vector3 _normal, vertPos _p1Index, vertPos _p2Index, vertPos _p3Index, vertPos _p4Index, bool _windingOrder)
        {
            // Each corner is this base plus the chosen vertexOffset row scaled by voxelSize, and
            // every vertex gets the same flat normal.
            p1 = _p1.ToVector3();
            // Both branches split the quad p1-p2-p3-p4 along the p1-p3 diagonal: true emits
            // (p1,p3,p2) and (p1,p4,p3), false emits (p1,p2,p3) and (p1,p3,p4), so the flag
            // reverses which side faces forward.
            if (_windingOrder)//left botfront
            {
                m_tempTriangle[0].m_v = p1 + new Vector3(vertexOffset[(int)_p1Index,0], vertexOffset[(int)_p1Index, 1], vertexOffset[(int)_p1Index, 2]) * voxelSize;//rightbotback
                m_tempTriangle[0].m_n = _normal;
                m_tempTriangle[1].m_v = p1 + new Vector3(vertexOffset[(int)_p3Index, 0], vertexOffset[(int)_p3Index, 1], vertexOffset[(int)_p3Index, 2]) * voxelSize;// rightbotfront
                m_tempTriangle[1].m_n = _normal;
                m_tempTriangle[2].m_v = p1 + new Vector3(vertexOffset[(int)_p2Index, 0], vertexOffset[(int)_p2Index, 1], vertexOffset[(int)_p2Index, 2]) * voxelSize;//rightTopfront
                m_tempTriangle[2].m_n = _normal;
                //full attribut for group sort
                m_tempTriangle.m_material = _material;
                AddTriangle();

                m_tempTriangle[0].m_v = p1 + new Vector3(vertexOffset[(int)_p1Index, 0], vertexOffset[(int)_p1Index, 1], vertexOffset[(int)_p1Index, 2]) * voxelSize;//rightbotback
                m_tempTriangle[0].m_n = _normal;
                m_tempTriangle[1].m_v = p1 + new Vector3(vertexOffset[(int)_p4Index, 0], vertexOffset[(int)_p4Index, 1], vertexOffset[(int)_p4Index, 2]) * voxelSize;//rightTopback
                m_tempTriangle[1].m_n = _normal;
                m_tempTriangle[2].m_v = p1 + new Vector3(vertexOffset[(int)_p3Index, 0], vertexOffset[(int)_p3Index, 1], vertexOffset[(int)_p3Index, 2]) * voxelSize;// rightTopfront
                m_tempTriangle[2].m_n = _normal;
                //full attribut for group sort
                m_tempTriangle.m_material = _material;
                AddTriangle();
            }
            else//right botfront
            {
                m_tempTriangle[0].m_v = p1 + new Vector3(vertexOffset[(int)_p1Index, 0], vertexOffset[(int)_p1Index, 1], vertexOffset[(int)_p1Index, 2]) * voxelSize;//leftbotback
                m_tempTriangle[0].m_n = _normal;
                m_tempTriangle[1].m_v = p1 + new Vector3(vertexOffset[(int)_p2Index, 0], vertexOffset[(int)_p2Index, 1], vertexOffset[(int)_p2Index, 2]) * voxelSize;//leftbotfront
                m_tempTriangle[1].m_n = _normal;
                m_tempTriangle[2].m_v = p1 + new Vector3(vertexOffset[(int)_p3Index, 0], vertexOffset[(int)_p3Index, 1], vertexOffset[(int)_p3Index, 2]) * voxelSize;//lefttopfront
                m_tempTriangle[2].m_n = _normal;
                //full attribut for group sort
                m_tempTriangle.m_material = _material;
                AddTriangle();

                m_tempTriangle[0].m_v = p1 + new Vector3(vertexOffset[(int)_p1Index, 0], vertexOffset[(int)_p1Index, 1], vertexOffset[(int)_p1Index, 2]) * voxelSize;//leftbotback
                m_tempTriangle[0].m_n = _normal;
                m_tempTriangle[1].m_v = p1 + new Vector3(vertexOffset[(int)_p3Index, 0], vertexOffset[(int)_p3Index, 1], vertexOffset[(int)_p3Index, 2]) * voxelSize;//lefttopback
                m_tempTriangle[1].m_n = _normal;
                m_tempTriangle[2].m_v = p1 + new Vector3(vertexOffset[(int)_p4Index, 0], vertexOffset[(int)_p4Index, 1], vertexOffset[(int)_p4Index, 2]) * voxelSize;//lefttopfront
                m_tempTriangle[2].m_n = _normal;
                //full attribut for group sort
                m_tempTriangle.m_material = _material;
                AddTriangle();
            }
        }
        /// <summary>
        /// Marches through all voxels
        /// </summary>
        static void MarchMarchingCubes()
        {
            // Local indices 0..chunkSize-1 are added to the chunk offset, and the sum is passed to
            // ComputeCube as the cube's base position.
            for (int zi = 0; zi < chunkSize; zi++)
            {
                for (int yi = 0; yi < chunkSize; yi++)
                {
                    for (int xi = 0; xi < chunkSize; xi++)
                    {
                        ComputeCube(m_chunk.m_offset.x + xi, m_chunk.m_offset.y + yi, m_chunk.m_offset.z + zi, m_tempCorners);
                        GenerateVertex(m_tempCorners);
                    }
                }
            }
        }

        /// <summary>
        /// generates corners based from passed position
        /// </summary>
        static void ComputeCube(float x, float y, float z, Point[] corners)
        {
            // A new Point per corner on every call: corner i is the base plus vertexOffset row i
            // times voxelSize, with density and material sampled there.
            for (int i = 0; i < 8; i++)
            {
                corners[i] = new Point();
                corners[i].m_v = new Vector3(x + (vertexOffset[i, 0] * voxelSize),
                                                    y + (vertexOffset[i, 1] * voxelSize),
                                                    z + (vertexOffset[i, 2] * voxelSize));
                corners[i].m_density = VoxelEngine.DensityAt(corners[i].m_v);
                corners[i].m_material = VoxelEngine.MaterialAt(corners[i].m_v);
            }
        }

        /// <summary>
        /// Generates a vertex based of an array of corners.
        /// </summary>
        static void GenerateVertex(Point[] corners)
        {
            int i, j, vertexIndex;
            // Bit i is set when corner i is negative, giving 0..255, which selects the row in both
            // the edge table and the triangle table; e.g. only corners 0 and 3 negative gives 1 +
            // 8 = 9.
            int cubeindex = 0;
            Vertex[] vertlist = new Vertex[12];
            //cubeindex calculation
            for (i = 0; i < 8; i++)
            {
                if (corners[i].m_density < 0.0f) cubeindex |= 1 << i;
            }
            int edges = cubeEdgeFlags[cubeindex];

            // All corners on one side means no crossed edges and nothing to emit.
            if (edges == 0) return;

            //found the vertex positions? must be intop of any cross point
            for (i = 0; i < 12; i++)
            {
                // A crossed edge's vertex is placed at an endpoint that lies on the surface,
                // testing p1 before p2.
                if ((edges & (1 << i)) != 0)
                {
                    int p1 = edgeConnection[i, 0];
                    int p2 = edgeConnection[i, 1];
                    if (System.Math.Abs(corners[p1].m_density) < TOLERANCE_DENSITY)
                    {
                        vertlist[i] = new Vertex();
                        vertlist[i].m_v = corners[p1].m_v;
                        vertlist[i].m_material = corners[p1].m_material;
                    }
                    else if (System.Math.Abs(corners[p2].m_density) < TOLERANCE_DENSITY)
                    {
                        vertlist[i] = new Vertex();
                        vertlist[i].m_v = corners[p2].m_v;
                        vertlist[i].m_material = corners[p2].m_material;
                    }
                    else //average method
                    {
                        // Otherwise it goes to the edge midpoint, p1 plus half the edge direction
                        // times voxelSize; the density values do not move it along the edge, and
                        // the material is sampled at that midpoint.
                        vertlist[i] = new Vertex();
                        Vector3 vertPos = new Vector3();
                        vertPos.x = corners[p1].m_v.x + ((0.5f) * edgeDirection[i, 0] * voxelSize);
                        vertPos.y = corners[p1].m_v.y + ((0.5f) * edgeDirection[i, 1] * voxelSize);
                        vertPos.z = corners[p1].m_v.z + ((0.5f) * edgeDirection[i, 2] * voxelSize);
                        vertlist[i].m_v = vertPos;
                        vertlist[i].m_material = VoxelEngine.MaterialAt(vertPos);
                    }
                }
            }
            //build triangles from vertex data
            for (i = 0; i < 5; i++)
            {
                // At most five triangles per cube; a negative entry ends the row's list early.
                if (triangleConnectionTable[cubeindex, 3 * i] < 0)
                    break;
                // A new Triangle each time; the material loop leaves the material of the last
                // vertex (j = 2) on it.
                m_tempTriangle = new Triangle();
                for (j = 0; j < 3; j++)//for each vertex in current triangle
                {
                    vertexIndex = triangleConnectionTable[cubeindex, 3 * i + j];
                    m_tempTriangle.m_material = vertlist[vertexIndex].m_material;
                    m_tempTriangle[j] = vertlist[vertexIndex];
                }
                //fix normals
                m_tempTriangle[0].m_n = CalcNormal(m_tempTriangle[0].m_v, m_tempTriangle[2].m_v, m_tempTriangle[1].m_v);
                m_tempTriangle[1].m_n = CalcNormal(m_tempTriangle[1].m_v, m_tempTriangle[0].m_v, m_tempTriangle[2].m_v);
                m_tempTriangle[2].m_n = CalcNormal(m_tempTriangle[2].m_v, m_tempTriangle[1].m_v, m_tempTriangle[0].m_v);
                AddTriangle();
            }
        }

        /// <summary>
        /// Normalised cross product of the two edges leaving p1; Unity's Normalize returns the zero
        /// vector for a degenerate triangle.
        /// </summary>
        static Vector3 CalcNormal(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            Vector3 a = p2 - p1;
            Vector3 b = p3 - p1;
            Vector3 local = Vector3.Cross(a, b);
            return UnityEngine.Vector3.Normalize(local);
        }

        #region dual contour
        /// <summary>
        /// Three new Row objects per march; after this they are only rotated, never reallocated.
        /// </summary>
        static void MarchDualContour()
        {
            for (int i = 0; i < 3; i++)//alloc rows
            {
                rows[i] = new Row();
            }
            // pos.y is advanced after each sample, so each row's height lags the counter by one
            // voxel: pass 0 samples at -voxelSize, pass 1 at 0, and pass y at (y - 1) * voxelSize.
            Vector3 pos = new Vector3(0, -voxelSize, 0);//start here
            // y 0 and 1 fill rows[0] and rows[1]. Every pass from 2 to chunkSize + 2 samples the
            // next row up and builds a layer of cells; quads join each layer to the one before, so
            // chunkSize 16 gives 16 layers of quads.
            for (int y = 0; y <= chunkSize + 2; y++)
            {
                if (y == 0 || y == 1)
                {
                    rows[y].m_v = pos;
                    ComputePoints(rows[y]);
                    pos.y = y * voxelSize;
                }
                if (y >= 2)
                {
                    rows[2].m_v = pos;
                    ComputePoints(rows[2]);
                    pos.y = y * voxelSize;

                    // Cell vertices for this layer are written into rows[1], then GenerateQuads
                    // links cells of rows[0] with neighbours in rows[0] and rows[1]; rows[2] is
                    // sampled ahead and only used after the rotation.
                    ComputeCubes(rows[1]);
                    GenerateQuads();

                    //swap row pointers
                    row_Save = rows[0];
                    rows[0] = rows[1];
                    rows[1] = rows[2];
                    rows[2] = row_Save;

                }
            }
        }

        static void ComputePoints(Row row)
        {
            // Samples a Row.m_size by Row.m_size grid stored x-major at x * Row.m_size + z. Grid
            // index 0 lies one voxel before the chunk on x and z; e.g. with row.m_v.x at 0, x = 0
            // gives world x (offset.x - 1) * voxelSize. The y value is taken from row.m_v.y
            // unscaled, because MarchDualContour already stores a height there.
            for (int x = 0; x < Row.m_size; x++)
            {
                for (int z = 0; z < Row.m_size; z++)
                {
                    row.m_points[(x * Row.m_size) + z] = new Point();
                    row.m_points[(x * Row.m_size) + z].m_v =
                        new Vector3((row.m_v.x + x - 1) * voxelSize, row.m_v.y, (row.m_v.z + z - 1) * voxelSize)
                        + m_chunk.m_offset*voxelSize;
                    row.m_points[(x * Row.m_size) + z].m_density = VoxelEngine.DensityAt(row.m_points[(x * Row.m_size) + z].m_v);
                    row.m_points[(x * Row.m_size) + z].m_material = VoxelEngine.MaterialAt(row.m_points[(x * Row.m_size) + z].m_v);
                    // Each vertex slot gets a new Vertex, clearing the previous layer's cell data
                    // before ComputeCubes fills it.
                    row.m_vertices[(x * Row.m_size) + z] = new Vertex();
                }
            }
        }
        static void ComputeCubes(Row row)
        {
            // Stops one short on each axis because a cell's corners reach the next grid index.
            for (int x = 0; x < Row.m_size - 1; x++)
            {
                for (int z = 0; z < Row.m_size - 1; z++)
                {
                    int cubeindex = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        // Corners come from the shared rows array through pointPTR, with each
                        // corner's y offset choosing the row; results are written into the passed
                        // row's vertex at (x, z).
                        m_tempCorners[i] = pointPTR(x, z, Tables.vertexOffset[i, 0],
                                                                     Tables.vertexOffset[i, 1],
                                                                     Tables.vertexOffset[i, 2]);
                        if (m_tempCorners[i].m_density < 0.0f) cubeindex |= 1 << i;
                    }
                    row.m_vertices[(x * Row.m_size) + z].m_edgeInfo = Tables.cubeEdgeFlags[cubeindex];
                    // Cells with no crossed edges keep index 0 and no solved position.
                    if (row.m_vertices[(x * Row.m_size) + z].m_edgeInfo == 0)//no edges
                    {
                        row.m_vertices[(x * Row.m_size) + z].m_index = 0;
                    }
                    else
                    {
                        row.m_vertices[(x * Row.m_size) + z].m_index = cubeindex;
                        // Must directly follow the corner loop, because GenerateVertex reads
                        // m_tempCorners, which the next cell overwrites.
                        GenerateVertex(row.m_vertices[(x * Row.m_size) + z]);
                    }
                }
            }
        }

        /// <summary>
        /// Step cap for the relaxation in SchmitzVertexFromHermiteData; it also sets how quickly
        /// its damping falls.
        /// </summary>
        static int MAX_ITERATIONS = 50;
        static void GenerateVertex(Vertex vertex)
        {
            // Collects one point and one gradient per crossed edge in edge order, so entry i of
            // both lists describes the same crossing.
            HermiteData hermiteData = new HermiteData();
            hermiteData.IntersectionPoints = new List<UnityEngine.Vector3>();
            hermiteData.GradientVectors = new List<UnityEngine.Vector3>();

            for (int i = 0; i < 12; i++)
            {
                int p1 = Tables.edgeConnection[i, 0];
                int p2 = Tables.edgeConnection[i, 1];
                if ((vertex.m_edgeInfo & (1 << i)) == 0) continue;

                if (System.Math.Abs(m_tempCorners[p1].m_density) < TOLERANCE_DENSITY)
                {
                    hermiteData.IntersectionPoints.Add(m_tempCorners[p1].m_v);
                }
                else if (System.Math.Abs(m_tempCorners[p2].m_density) < TOLERANCE_DENSITY)
                {
                    hermiteData.IntersectionPoints.Add(m_tempCorners[p2].m_v);
                }
                else//straddle the voxel axes.
                {
                    // With neither end on the surface, an intersect helper runs for each axis
                    // along which the edge has length, each writing into intersection through ref;
                    // for an axis-aligned edge only one of them runs.
                    Vector3 edge = m_tempCorners[p1].m_v - m_tempCorners[p2].m_v;
                    Vector3 intersection = new Vector3();
                    if (System.Math.Abs(edge.x) > TOLERANCE_COORD)
                    {
                        intersectxAxis(m_tempCorners[p1], m_tempCorners[p2], ref intersection);
                    }
                    if (System.Math.Abs(edge.y) > TOLERANCE_COORD)
                    {
                        intersectyAxis(m_tempCorners[p1], m_tempCorners[p2], ref intersection);
                    }
                    if (System.Math.Abs(edge.z) > TOLERANCE_COORD)
                    {
                        intersectzAxis(m_tempCorners[p1], m_tempCorners[p2], ref intersection);
                    }
                    hermiteData.IntersectionPoints.Add(intersection);
                }
                //find normal using noise function   df(p)/dp
                hermiteData.GradientVectors.Add(VoxelEngine.NormalAt(hermiteData.IntersectionPoints[hermiteData.IntersectionPoints.Count - 1]));
            }
            // The cell vertex goes where the edge planes best agree; its normal and material are
            // then sampled at that spot rather than taken from the edges.
            vertex.m_v = SchmitzVertexFromHermiteData(hermiteData, 0.001f);
            vertex.m_n = VoxelEngine.NormalAt(vertex.m_v);
            vertex.m_material = VoxelEngine.MaterialAt(vertex.m_v);
        }

        /// <summary>
        /// Parallel lists filled by GenerateVertex: a crossing point and the gradient sampled
        /// there.
        /// </summary>
        public class HermiteData
        {
            public List<UnityEngine.Vector3> IntersectionPoints = new List<UnityEngine.Vector3>();
            public List<UnityEngine.Vector3> GradientVectors = new List<UnityEngine.Vector3>();
        }

        /**
         * Calculates the minimum point of the Hermite surface as desribed by:
         * [Schmitz] Hermite-based Approximation for Isosurfaces, Eurographics 2012
         */

        public static Vector3 SchmitzVertexFromHermiteData(HermiteData data, float threshold)
        {
            // Squared here, while the test below compares |d|^4 against it, so a threshold of
            // 0.001 becomes 1e-6 and stops the loop once |d| drops below about 0.032.
            threshold *= threshold;
            List<Vector3> points = data.IntersectionPoints;
            List<Vector3> normals = data.GradientVectors;

            int numPoints = points.Count;

            // With no crossings the result is the origin.
            if (numPoints == 0)
                return new Vector3(0.0f, 0.0f, 0.0f);

            // Starts from the centroid of the crossing points.
            Vector3 result = new Vector3();
            for (int i = 0; i < numPoints; ++i)
                result += points[i];
            result /= numPoints;

            for (int n = 0; n < MAX_ITERATIONS; ++n)
            {
                // Each term moves result along ni by minus its signed distance to the plane
                // through pi (exactly so when ni has unit length), and d sums these pulls.
                Vector3 d = new Vector3();
                for (int i = 0; i < numPoints; ++i)
                {
                    Vector3 pi = points[i];
                    Vector3 ni = normals[i];
                    d += ni * -1 * Vector3.Dot(ni, result - pi);
                }

                // Damping falls linearly from 1 on the first step to 0.02 on step 49, and the step
                // is the average pull; the exit test uses the undamped d after the step is
                // applied.
                float damping = 1.0f - ((float)n) / MAX_ITERATIONS;
                result += d * damping / numPoints;

                if (d.sqrMagnitude * d.sqrMagnitude < threshold)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Scans the Rows and generates quads for all edges that require them
        /// </summary>
        static void GenerateQuads()
        {
            //dynamic voxel inside row
            for (int x = 1; x < chunkSize + 1; x++)
            {
                // x and z run over 1..chunkSize and neighbours reach chunkSize + 1, while
                // ComputeCubes fills indices 0..Row.m_size - 2, so Row.m_size must be at least
                // chunkSize + 3 for every read to hit a filled cell.
                for (int z = 1; z < chunkSize + 1; z++)
                {
                    Vertex[] v = new Vertex[4];
                    // Every quad starts from the cell of rows[0] at (x, z).
                    v[0] = VertexPTR(x, z, 0, 0, 0);
                    m_tempTriangle.m_windingOrder = false;
                    //does each plane, if edge is crossed flip winding order
                    for (int k = 0; k < 3; k++)//for each plane
                    {
                        m_tempTriangle.m_windingOrder = false;
                        // Each branch tests one crossed edge of that cell (flag bits 1024, 64 and
                        // 32) and gathers the three other cells that share it from rows[0] and
                        // rows[1]. The winding flips on one bit of the cell's cube index, so which
                        // side faces forward follows the sign at that corner.
                        if (k == 0 && (v[0].m_edgeInfo & 1024) == 1024)
                        {
                            v[1] = VertexPTR(x, z, 1, 0, 0);
                            v[2] = VertexPTR(x, z, 1, 1, 0);
                            v[3] = VertexPTR(x, z, 0, 1, 0);
                            if ((v[0].m_index & 64) == 64)
                            { m_tempTriangle.m_windingOrder = true; }
                        }
                        else if (k == 1 && (v[0].m_edgeInfo & 64) == 64)
                        {
                            v[1] = VertexPTR(x, z, 0, 0, 1);
                            v[2] = VertexPTR(x, z, 0, 1, 1);
                            v[3] = VertexPTR(x, z, 0, 1, 0);
                            if ((v[0].m_index & 128) == 128)
                            { m_tempTriangle.m_windingOrder = true; }
                        }
                        else if (k == 2 && (v[0].m_edgeInfo & 32) == 32)
                        {
                            v[1] = VertexPTR(x, z, 1, 0, 0);
                            v[2] = VertexPTR(x, z, 1, 0, 1);
                            v[3] = VertexPTR(x, z, 0, 0, 1);
                            if ((v[0].m_index & 32) == 32)
                            { m_tempTriangle.m_windingOrder = true; }
                        }
                        else continue;
                        m_tempTriangle[0] = v[0];
                        // Material 0 leaves the material of the previous triangle in place.
                        if (v[0].m_material != 0) m_tempTriangle.m_material = v[0].m_material;

                        // Fans the quad around v[0]: winding true gives (v0,v1,v2) and (v0,v2,v3),
                        // false gives (v0,v2,v1) and (v0,v3,v2). Normals come from each cell
                        // vertex, so neighbouring quads share them.
                        for (int i = 1; i < 3; i++)//for each additional vertex
                        {
                            int index;
                            int index2;
                            if (m_tempTriangle.m_windingOrder)
                            {
                                index = i;
                                index2 = i + 1;
                            }
                            else
                            {
                                index = i + 1;
                                index2 = i;
                            }
                            m_tempTriangle[1] = v[index];
                            m_tempTriangle[2] = v[index2];
                            AddTriangle();
                        }
                    }
                }
            }
        }

        #region helper methods
        //point helper method
        static Point pointPTR(int x, int z, int xi, int yi, int zi)
        {
            // Flat index of (x + xi, z + zi) in the x-major grid of rows[yi], so yi must be 0..2;
            // e.g. with Row.m_size 10, x 2, xi 1, z 5 and zi 0 the index is 3 * 10 + 5 = 35.
            int xR = x + xi;
            int zR = z + zi;
            return rows[yi].m_points[(xR * Row.m_size) + zR];
        }
        //vertex helper method
        static Vertex VertexPTR(int x, int z, int xi, int yi, int zi)
        {
            // Same lookup as pointPTR, returning the cell vertex instead of the sampled point.
            int xR = x + xi;
            int zR = z + zi;
            return rows[yi].m_vertices[(xR * Row.m_size) + zR];
        }
        #endregion
        #endregion

    }
}
