using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Where a path's band lies: on the side the path turns to (inside), the other side (outside), or
/// centred on it. A clockwise outline has its inside on the right of its direction.
/// </summary>
public enum Position
{
    Inside,
    Outside,
    Center
}

/// <summary>
/// A part of a texture, in texture coordinates (0..1), from its bottom-left corner.
/// </summary>
public class UVRect
{
    public float m_x;
    public float m_y;
    public float m_width;
    public float m_height;

    public UVRect(float _x, float _y, float _width, float _height)
    {
        m_x = _x;
        m_y = _y;
        m_width = _width;
        m_height = _height;
    }
}

/// <summary>
/// Colours spread evenly round the circle, the first one at the offset angle (degrees,
/// anticlockwise from the right). A direction takes the colour nearest to it.
/// </summary>
public class ColorsByDirection
{
    public Color[] m_colors;
    public float m_angleOffset;

    public ColorsByDirection(Color[] _colors, float _angleOffset)
    {
        m_colors = _colors;
        m_angleOffset = _angleOffset;
    }

    public Color GetColor(float _angle)
    {
        float step = 360f / m_colors.Length;
        int i = (int)Math.Round((_angle - m_angleOffset) / step) % m_colors.Length;
        return m_colors[i < 0 ? i + m_colors.Length : i];
    }
}

/// <summary>
/// A text style's colours as hex strings (null where it has none) and its outline and shadow
/// numbers.
/// </summary>
public class FontColors
{
    public string m_face;
    public string m_outline;
    public string m_shadow;
    public string m_gradientTop;
    public string m_gradientBottom;
    public float m_outlineWidth;
    public float m_shadowOffset;
    public float m_shadowDilate;
    public float m_shadowSoftness;

    public FontColors(string _face, string _outline, string _shadow, string _gradientTop, string _gradientBottom, float _outlineWidth, float _shadowOffset, float _shadowDilate, float _shadowSoftness)
    {
        m_face = _face;
        m_outline = _outline;
        m_shadow = _shadow;
        m_gradientTop = _gradientTop;
        m_gradientBottom = _gradientBottom;
        m_outlineWidth = _outlineWidth;
        m_shadowOffset = _shadowOffset;
        m_shadowDilate = _shadowDilate;
        m_shadowSoftness = _shadowSoftness;
    }
}

/// <summary>
/// The points of a shape and their colours, the texture part it shows (null for none) and its
/// size (m_dim: the width and height of its points' bounds).
/// </summary>
public class GGData
{
    public Vector2[] m_points;
    public Color[] m_colors;
    public ColorsByDirection m_directionColors;
    public UVRect m_uvRect;
    public Vector2 m_dim;

    public GGData(Vector2[] _points) : this(_points, Color.white, null)
    {
    }

    public GGData(Vector2[] _points, Color _color) : this(_points, _color, null)
    {
    }

    public GGData(Vector2[] _points, Color _color, UVRect _uvRect)
    {
        m_points = _points;
        m_uvRect = _uvRect;
        m_colors = new Color[_points.Length];
        SetColor(_color);
        Vector2 min = _points[0];
        Vector2 max = _points[0];
        foreach (Vector2 p in _points)
        {
            min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
            max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
        }
        m_dim = max - min;
    }

    public void SetColor(Color _color)
    {
        for (int i = 0; i < m_colors.Length; i++)
        {
            m_colors[i] = _color;
        }
    }

    public void SetColor(string _hex)
    {
        SetColor(DebugDraw.HexToColor(_hex));
    }

    // A path band made from this data colours each segment by its direction.
    public void SetColorsByAngleToPath(ColorsByDirection _colors)
    {
        m_directionColors = _colors;
    }

    // Bottom colour at the lowest point, top colour at the highest, blended between.
    public void SetColorGradientVertical(Color _bottom, Color _top)
    {
        float bottom = m_points[0].y;
        foreach (Vector2 p in m_points)
        {
            bottom = Math.Min(bottom, p.y);
        }
        for (int i = 0; i < m_points.Length; i++)
        {
            m_colors[i] = Color.Lerp(_bottom, _top, m_dim.y == 0f ? 0f : (m_points[i].y - bottom) / m_dim.y);
        }
    }
}

public static class DebugDraw
{
    /// <summary>
    /// A rect's corners clockwise from the top left, turned anticlockwise by _rotation degrees
    /// and centred on the offset; _closed repeats the first point at the end.
    /// </summary>
    public static Vector2[] GetRect(float _width, float _height, Vector3 _offset, bool _closed = false, float _rotation = 0f)
    {
        float x = _width / 2;
        float y = _height / 2;
        Vector2[] corners = { new Vector2(-x, y), new Vector2(x, y), new Vector2(x, -y), new Vector2(-x, -y) };
        for (int i = 0; i < 4; i++)
        {
            corners[i] = Quaternion.Euler(new Vector3(0f, 0f, _rotation)) * (Vector3)corners[i];
        }
        return Outline(corners, _offset, _closed);
    }

    /// <summary>
    /// A rect with each corner rounded by a quarter circle of _cornerSegments straight pieces,
    /// clockwise from the top-left corner.
    /// </summary>
    public static Vector2[] GetRoundedRect(float _width, float _height, float _radius, int _cornerSegments = 4, Vector3 _offset = default(Vector3), bool _closed = false)
    {
        float x = _width / 2 - _radius;
        float y = _height / 2 - _radius;
        Vector2[] centres = { new Vector2(-x, y), new Vector2(x, y), new Vector2(x, -y), new Vector2(-x, -y) };
        Vector2[] points = new Vector2[4 * (_cornerSegments + 1)];
        for (int c = 0; c < 4; c++)
        {
            for (int s = 0; s <= _cornerSegments; s++)
            {
                // Clockwise: each corner's arc runs from 180 - 90c degrees down by 90.
                double a = Math.PI / 180 * (180 - 90 * c - 90.0 * s / _cornerSegments);
                points[c * (_cornerSegments + 1) + s] = centres[c] + new Vector2((float)Math.Cos(a), (float)Math.Sin(a)) * _radius;
            }
        }
        return Outline(points, _offset, _closed);
    }

    private static Vector2[] Outline(Vector2[] _points, Vector3 _offset, bool _closed)
    {
        Vector2[] result = new Vector2[_points.Length + (_closed ? 1 : 0)];
        for (int i = 0; i < result.Length; i++)
        {
            result[i] = _points[i % _points.Length] + (Vector2)_offset;
        }
        return result;
    }

    /// <summary>
    /// "#rrggbb", "rrggbb" or with "aa" for alpha after them.
    /// </summary>
    public static Color HexToColor(string _hex)
    {
        string hex = _hex.TrimStart('#');
        float[] c = { 0f, 0f, 0f, 1f };
        for (int i = 0; i < hex.Length / 2; i++)
        {
            c[i] = int.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber) / 255f;
        }
        return new Color(c[0], c[1], c[2], c[3]);
    }
}
