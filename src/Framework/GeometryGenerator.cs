using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds meshes from GGData. Triangles are wound clockwise, the engine's front face.
/// </summary>
public static class GeometryGenerator
{
    /// <summary>
    /// Fills a closed outline, convex or not, by cutting off ears one by one. A last point that
    /// repeats the first is dropped.
    /// </summary>
    public static Mesh GenerateFlatMesh(GGData _data)
    {
        int n = Count(_data.m_points, true);
        List<int> left = new List<int>();
        for (int i = 0; i < n; i++)
        {
            left.Add(i);
        }
        // Walk the outline clockwise, so an ear turns right.
        if (SignedArea(_data.m_points, n) > 0f)
        {
            left.Reverse();
        }

        List<int> triangles = new List<int>();
        while (left.Count > 3)
        {
            int ear = -1;
            for (int i = 0; i < left.Count && ear < 0; i++)
            {
                int a = left[(i + left.Count - 1) % left.Count], b = left[i], c = left[(i + 1) % left.Count];
                if (IsEar(_data.m_points, left, a, b, c))
                {
                    triangles.AddRange(new[] { a, b, c });
                    ear = i;
                }
            }
            if (ear < 0)
            {
                break;
            }
            left.RemoveAt(ear);
        }
        if (left.Count == 3)
        {
            triangles.AddRange(left);
        }

        Mesh mesh = new Mesh();
        mesh.vertices = new Vector3[n];
        mesh.colors = new Color[n];
        for (int i = 0; i < n; i++)
        {
            mesh.vertices[i] = _data.m_points[i];
            mesh.colors[i] = _data.m_colors[i];
        }
        mesh.triangles = triangles.ToArray();
        if (_data.m_uvRect != null)
        {
            GenerateUVs(mesh, _data.m_dim, _data.m_uvRect);
        }
        return mesh;
    }

    /// <summary>
    /// A band _width wide along the path, on the side _position names; a closed path also joins
    /// its last point to its first. Each segment is a quad of its own colour (by the direction it
    /// faces when the data has direction colours, else its first point's colour); neighbouring
    /// quads meet on the mitre between them.
    /// </summary>
    public static Mesh GeneratePathMesh(GGData _data, float _width, Position _position, bool _closed = true)
    {
        Vector2[] p = _data.m_points;
        int n = Count(p, _closed);
        int segments = _closed ? n : n - 1;
        float low = _position == Position.Outside ? 0f : _position == Position.Inside ? -_width : -_width / 2;
        float high = low + _width;

        // Each point's mitre: the way (and how far, per unit of width) its offset moves it to the
        // left of the path, which is outside for a clockwise outline.
        Vector2[] mitre = new Vector2[n];
        for (int i = 0; i < n; i++)
        {
            bool hasIn = _closed || i > 0;
            bool hasOut = _closed || i < n - 1;
            Vector2 nIn = hasIn ? LeftNormal(p[(i + n - 1) % n], p[i]) : LeftNormal(p[i], p[i + 1]);
            Vector2 nOut = hasOut ? LeftNormal(p[i], p[(i + 1) % n]) : nIn;
            Vector2 m = (nIn + nOut).normalized;
            mitre[i] = m / Vector2.Dot(m, nIn);
        }

        Mesh mesh = new Mesh();
        mesh.vertices = new Vector3[4 * segments];
        mesh.colors = new Color[4 * segments];
        mesh.triangles = new int[6 * segments];
        for (int s = 0; s < segments; s++)
        {
            int a = s, b = (s + 1) % n;
            mesh.vertices[4 * s] = p[a] + mitre[a] * low;
            mesh.vertices[4 * s + 1] = p[b] + mitre[b] * low;
            mesh.vertices[4 * s + 2] = p[b] + mitre[b] * high;
            mesh.vertices[4 * s + 3] = p[a] + mitre[a] * high;
            Vector2 normal = LeftNormal(p[a], p[b]);
            float angle = (float)(Math.Atan2(normal.y, normal.x) * 180 / Math.PI);
            Color color = _data.m_directionColors != null ? _data.m_directionColors.GetColor(angle) : _data.m_colors[a];
            int[] quad = { 0, 2, 1, 0, 3, 2 };
            for (int k = 0; k < 6; k++)
            {
                mesh.triangles[6 * s + k] = 4 * s + quad[k];
            }
            for (int k = 0; k < 4; k++)
            {
                mesh.colors[4 * s + k] = color;
            }
        }
        return mesh;
    }

    /// <summary>
    /// Maps the mesh, a shape of size _dim centred on its origin, onto the texture part, scaled
    /// by _scaleX and _scaleY. A flat side (a straight path) counts as one unit long.
    /// </summary>
    public static void GenerateUVs(Mesh _mesh, Vector2 _dim, UVRect _uvRect, float _scaleX = 1f, float _scaleY = 1f)
    {
        float w = _dim.x == 0f ? 1f : _dim.x;
        float h = _dim.y == 0f ? 1f : _dim.y;
        _mesh.uv = new Vector2[_mesh.vertices.Length];
        for (int i = 0; i < _mesh.uv.Length; i++)
        {
            Vector3 v = _mesh.vertices[i];
            _mesh.uv[i] = new Vector2(_uvRect.m_x + (v.x / w + 0.5f) * _uvRect.m_width * _scaleX, _uvRect.m_y + (v.y / h + 0.5f) * _uvRect.m_height * _scaleY);
        }
    }

    // The number of distinct points: a closed outline's repeat of its first point is left out.
    private static int Count(Vector2[] _points, bool _closed)
    {
        int n = _points.Length;
        return _closed && n > 1 && _points[n - 1] == _points[0] ? n - 1 : n;
    }

    private static Vector2 LeftNormal(Vector2 _from, Vector2 _to)
    {
        Vector2 d = (_to - _from).normalized;
        return new Vector2(-d.y, d.x);
    }

    // Positive when the outline runs anticlockwise.
    private static float SignedArea(Vector2[] _points, int _n)
    {
        float area = 0f;
        for (int i = 0; i < _n; i++)
        {
            Vector2 a = _points[i], b = _points[(i + 1) % _n];
            area += a.x * b.y - b.x * a.y;
        }
        return area / 2;
    }

    private static float Cross(Vector2 _a, Vector2 _b, Vector2 _c)
    {
        return (_b.x - _a.x) * (_c.y - _a.y) - (_b.y - _a.y) * (_c.x - _a.x);
    }

    // A right turn at _b with no other remaining point inside the triangle.
    private static bool IsEar(Vector2[] _points, List<int> _left, int _a, int _b, int _c)
    {
        Vector2 a = _points[_a], b = _points[_b], c = _points[_c];
        if (Cross(a, b, c) >= 0f)
        {
            return false;
        }
        foreach (int i in _left)
        {
            if (i != _a && i != _b && i != _c && Cross(a, b, _points[i]) <= 0f && Cross(b, c, _points[i]) <= 0f && Cross(c, a, _points[i]) <= 0f)
            {
                return false;
            }
        }
        return true;
    }
}
