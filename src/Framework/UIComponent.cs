using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a length is a share of. Siblings: an equal share, per unit of value, of what the parent
/// gives its children (in a list, of the length its children without one of their own leave).
/// </summary>
public enum RelativeTo
{
    ScreenWidth,
    ScreenHeight,
    ScreenShortest,
    ParentWidth,
    ParentHeight,
    OwnWidth,
    OwnHeight,
    Siblings
}

/// <summary>
/// A part of the UI: an entity with a transform, the camera that draws it, its laid-out size in
/// pixels and a draw handler that builds its meshes. Its parent gives it a slot; it takes its set
/// size there (or fills it, less its margins) and sits in it by its align (0 left or bottom, 1
/// right or top). A set size of 0 follows the content. Positions are the centre, in the parent's
/// space.
/// </summary>
public class UIComponent
{
    public Entity m_entity;
    public TransformC m_TC;
    public Camera m_camera;
    public float m_actualWidth;
    public float m_actualHeight;
    public Action<UIComponent> m_drawHandler;
    public UIComponent m_parent;
    public List<UIComponent> m_children = new List<UIComponent>();

    // Set lengths (a NaN size is not set), margins left, right, top and bottom, and in pixels.
    private float m_width = float.NaN;
    private float m_height = float.NaN;
    private RelativeTo m_widthRelativeTo;
    private RelativeTo m_heightRelativeTo;
    private float[] m_margins = new float[4];
    private RelativeTo m_marginsRelativeTo;
    protected float[] m_marginPixels = new float[4];
    protected float m_spacing;
    protected RelativeTo m_spacingRelativeTo;
    protected float m_horizontalAlign = 0.5f;
    protected float m_verticalAlign = 0.5f;
    private float m_depthOffset;

    // What a share is in the slot of the last layout.
    private Vector2 m_shareUnit;

    public UIComponent(UIComponent _parent, string _name)
    {
        m_entity = new Entity();
        m_TC = new TransformC(m_entity, _name, _parent == null ? null : _parent.m_TC);
        m_camera = CameraS.m_mainCamera;
        m_parent = _parent;
        (_parent == null ? UIManager.m_roots : _parent.m_children).Add(this);
    }

    public void SetWidth(float _value, RelativeTo _relativeTo)
    {
        m_width = _value;
        m_widthRelativeTo = _relativeTo;
    }

    public void SetHeight(float _value, RelativeTo _relativeTo)
    {
        m_height = _value;
        m_heightRelativeTo = _relativeTo;
    }

    public void SetSize(float _width, float _height, RelativeTo _relativeTo)
    {
        SetWidth(_width, _relativeTo);
        SetHeight(_height, _relativeTo);
    }

    public void SetMargins(float _left, float _right, float _top, float _bottom, RelativeTo _relativeTo)
    {
        m_margins = new[] { _left, _right, _top, _bottom };
        m_marginsRelativeTo = _relativeTo;
    }

    public void SetMargins()
    {
        SetMargins(UIManager.DefaultMargin, UIManager.DefaultMargin, UIManager.DefaultMargin, UIManager.DefaultMargin, UIManager.DefaultRelativeTo);
    }

    public void SetSpacing(float _value, RelativeTo _relativeTo)
    {
        m_spacing = _value;
        m_spacingRelativeTo = _relativeTo;
    }

    public void SetHorizontalAlign(float _align)
    {
        m_horizontalAlign = _align;
    }

    public void SetVerticalAlign(float _align)
    {
        m_verticalAlign = _align;
    }

    public void SetAlign(float _horizontal, float _vertical)
    {
        m_horizontalAlign = _horizontal;
        m_verticalAlign = _vertical;
    }

    // Its z in its parent: a lower one draws in front.
    public void SetDepthOffset(float _offset)
    {
        m_depthOffset = _offset;
    }

    public void SetDrawHandler(Action<UIComponent> _drawHandler)
    {
        m_drawHandler = _drawHandler;
    }

    public void RemoveDrawHandler()
    {
        m_drawHandler = null;
    }

    /// <summary>
    /// The part of the screen the component covers, in texture coordinates, so that a texture
    /// runs on unbroken from one component to the next.
    /// </summary>
    public UVRect GetUVRect()
    {
        Vector3 p = m_TC.transform.position;
        return new UVRect((p.x - m_actualWidth / 2) / Screen.width + 0.5f, (p.y - m_actualHeight / 2) / Screen.height + 0.5f, m_actualWidth / Screen.width, m_actualHeight / Screen.height);
    }

    /// <summary>
    /// Lays the component out (a root on the whole screen, any other with its siblings in its
    /// parent) and draws it and everything in it.
    /// </summary>
    public virtual void Update()
    {
        if (m_parent == null)
        {
            Vector2 screen = new Vector2(Screen.width, Screen.height);
            Layout(Vector2.zero, screen, screen);
        }
        else
        {
            m_parent.LayoutChildren();
        }
        Draw();
    }

    // Lays out and draws the children in the component's present size.
    public void UpdateChildren()
    {
        LayoutChildren();
        foreach (UIComponent child in m_children)
        {
            child.Draw();
        }
    }

    // Each frame's work; a component steps its children.
    public virtual void Step()
    {
        foreach (UIComponent child in m_children.ToArray())
        {
            child.Step();
        }
    }

    public void DestroyChildren()
    {
        foreach (UIComponent child in m_children.ToArray())
        {
            child.Destroy();
        }
    }

    public void Destroy()
    {
        DestroyChildren();
        PrefabS.RemoveComponentsByEntity(m_entity, true);
        (m_parent == null ? UIManager.m_roots : m_parent.m_children).Remove(this);
        UnityEngine.Object.Destroy(m_TC.transform.gameObject);
    }

    private void Draw()
    {
        if (m_drawHandler != null)
        {
            m_drawHandler(this);
        }
        foreach (UIComponent child in m_children)
        {
            child.Draw();
        }
    }

    /// <summary>
    /// Sizes and places the component in a slot (centre and size in the parent's space), then
    /// its children. Margins relative to its own size count the size it has before them.
    /// </summary>
    public void Layout(Vector2 _center, Vector2 _size, Vector2 _shareUnit)
    {
        m_shareUnit = _shareUnit;
        Size(_size.x, _size.y);
        for (int i = 0; i < 4; i++)
        {
            m_marginPixels[i] = Pixels(m_margins[i], m_marginsRelativeTo, i < 2);
        }
        float[] m = m_marginPixels;
        Size(_size.x - m[0] - m[1], _size.y - m[2] - m[3]);
        LayoutChildren();
        if (m_width == 0f || m_height == 0f)
        {
            Vector2 content = ContentSize();
            m_actualWidth = m_width == 0f ? content.x : m_actualWidth;
            m_actualHeight = m_height == 0f ? content.y : m_actualHeight;
            LayoutChildren();
        }
        float x = _center.x - _size.x / 2 + m[0] + (_size.x - m[0] - m[1] - m_actualWidth) * m_horizontalAlign + m_actualWidth / 2;
        float y = _center.y - _size.y / 2 + m[3] + (_size.y - m[2] - m[3] - m_actualHeight) * m_verticalAlign + m_actualHeight / 2;
        m_TC.transform.localPosition = new Vector3(x, y, m_depthOffset);
    }

    // The set sizes, or the fill lengths; a side set relative to the other comes second.
    private void Size(float _fillWidth, float _fillHeight)
    {
        bool heightFirst = m_widthRelativeTo == RelativeTo.OwnHeight;
        for (int pass = 0; pass < 2; pass++)
        {
            if ((pass == 0) == heightFirst)
            {
                m_actualHeight = float.IsNaN(m_height) || m_height == 0f ? _fillHeight : Pixels(m_height, m_heightRelativeTo, false);
            }
            else
            {
                m_actualWidth = float.IsNaN(m_width) || m_width == 0f ? _fillWidth : Pixels(m_width, m_widthRelativeTo, true);
            }
        }
    }

    protected float Pixels(float _value, RelativeTo _relativeTo, bool _horizontal)
    {
        switch (_relativeTo)
        {
            case RelativeTo.ScreenWidth: return _value * Screen.width;
            case RelativeTo.ScreenHeight: return _value * Screen.height;
            case RelativeTo.ScreenShortest: return _value * UIManager.ScreenShortestSize;
            case RelativeTo.ParentWidth: return _value * (m_parent == null ? Screen.width : m_parent.m_actualWidth);
            case RelativeTo.ParentHeight: return _value * (m_parent == null ? Screen.height : m_parent.m_actualHeight);
            case RelativeTo.OwnWidth: return _value * m_actualWidth;
            case RelativeTo.OwnHeight: return _value * m_actualHeight;
            default: return _value * (_horizontal ? m_shareUnit.x : m_shareUnit.y);
        }
    }

    // Each child in the whole of the component: children overlap.
    protected virtual void LayoutChildren()
    {
        Vector2 size = new Vector2(m_actualWidth, m_actualHeight);
        foreach (UIComponent child in m_children)
        {
            child.Layout(Vector2.zero, size, size);
        }
    }

    protected virtual Vector2 ContentSize()
    {
        Vector2 size = Vector2.zero;
        foreach (UIComponent child in m_children)
        {
            size = new Vector2(Math.Max(size.x, child.Outer(false)), Math.Max(size.y, child.Outer(true)));
        }
        return size;
    }

    // The laid-out length with margins, across or down.
    internal float Outer(bool _vertical)
    {
        return _vertical ? m_actualHeight + m_marginPixels[2] + m_marginPixels[3] : m_actualWidth + m_marginPixels[0] + m_marginPixels[1];
    }

    // How many shares of a list's length the component takes (1 when it has no length set), or
    // -1 when it has a length of its own.
    internal float Shares(bool _vertical)
    {
        float value = _vertical ? m_height : m_width;
        if (float.IsNaN(value))
        {
            return 1f;
        }
        return (_vertical ? m_heightRelativeTo : m_widthRelativeTo) == RelativeTo.Siblings ? value : -1f;
    }

    // The default look: the component's bounds as a one-pixel line.
    public static void DrawBounds(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);
        GGData data = new GGData(DebugDraw.GetRect(_c.m_actualWidth, _c.m_actualHeight, Vector3.zero), Color.white);
        Mesh mesh = GeometryGenerator.GeneratePathMesh(data, 1f, Position.Center);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, mesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.Line8Mat_Material), _c.m_camera);
    }
}

// A popup's header; nothing calls a member of it.
public interface IHeader
{
}

// What blocks are placed in; nothing calls a member of it.
public interface IContainer
{
}

public static class UIManager
{
    public const RelativeTo DefaultRelativeTo = RelativeTo.ScreenShortest;
    public const float DefaultMargin = 0.02f;
    public const float DefaultSpacing = 0.02f;

    // The components without a parent.
    public static List<UIComponent> m_roots = new List<UIComponent>();

    public static float ScreenShortestSize
    {
        get { return Math.Min(Screen.width, Screen.height); }
    }

    // The UI's work each frame: every root steps.
    public static void Update()
    {
        foreach (UIComponent root in m_roots.ToArray())
        {
            root.Step();
        }
    }
}

public static class CameraS
{
    // The camera that draws the scene and the UI.
    public static Camera m_mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
}
