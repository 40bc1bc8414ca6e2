using System;
using TMPro;
using UnityEngine;

/// <summary>
/// A component whose children overlap, each in the whole of it. A full-screen canvas takes the
/// screen's size whatever its slot.
/// </summary>
public class UICanvas : UIComponent
{
    private bool m_fullScreen;

    public UICanvas(UIComponent _parent, bool _fullScreen, string _name) : base(_parent, _name)
    {
        m_fullScreen = _fullScreen;
        m_drawHandler = DrawBounds;
    }

    protected override void LayoutChildren()
    {
        if (m_fullScreen)
        {
            m_actualWidth = Screen.width;
            m_actualHeight = Screen.height;
        }
        base.LayoutChildren();
    }
}

/// <summary>
/// Children in a row, or in a column from the top, with spacing between. In a list with a set
/// number of slots (0: one per child) every child gets an equal slot; otherwise a child with a
/// length of its own takes it and the others share what is left. The children sit together as
/// one block, placed in the list by its align.
/// </summary>
public abstract class UIList : UIComponent
{
    private bool m_vertical;
    private int m_slots;

    protected UIList(UIComponent _parent, bool _vertical, int _slots, string _name) : base(_parent, _name)
    {
        m_vertical = _vertical;
        m_slots = _slots;
        m_drawHandler = DrawBounds;
    }

    private Vector2 Along(float _along, float _across)
    {
        return m_vertical ? new Vector2(_across, _along) : new Vector2(_along, _across);
    }

    protected override void LayoutChildren()
    {
        int n = m_children.Count;
        float length = m_vertical ? m_actualHeight : m_actualWidth;
        float across = m_vertical ? m_actualWidth : m_actualHeight;
        float spacing = Pixels(m_spacing, m_spacingRelativeTo, !m_vertical);
        float[] slots = new float[n];
        float unit;
        if (m_slots >= 0)
        {
            int count = m_slots > 0 ? m_slots : n;
            unit = (length - spacing * (count - 1)) / count;
            Array.Fill(slots, unit);
        }
        else
        {
            // A child's own length is measured by laying it out in the whole list.
            float left = length - spacing * (n - 1);
            float shares = 0f;
            for (int i = 0; i < n; i++)
            {
                UIComponent child = m_children[i];
                if (child.Shares(m_vertical) < 0f)
                {
                    child.Layout(Vector2.zero, Along(length, across), Along(length, across));
                    slots[i] = child.Outer(m_vertical);
                    left -= slots[i];
                }
                else
                {
                    shares += child.Shares(m_vertical);
                }
            }
            unit = shares > 0f ? Math.Max(0f, left) / shares : 0f;
            for (int i = 0; i < n; i++)
            {
                slots[i] = m_children[i].Shares(m_vertical) < 0f ? slots[i] : m_children[i].Shares(m_vertical) * unit;
            }
        }

        float content = spacing * (n - 1);
        foreach (float slot in slots)
        {
            content += slot;
        }
        // Along a column, counted downwards from its top.
        float at = -length / 2 + (length - content) * (m_vertical ? 1f - m_verticalAlign : m_horizontalAlign);
        for (int i = 0; i < n; i++)
        {
            float centre = at + slots[i] / 2;
            m_children[i].Layout(m_vertical ? new Vector2(0f, -centre) : new Vector2(centre, 0f), Along(slots[i], across), Along(unit, across));
            at += slots[i] + spacing;
        }
    }

    protected override Vector2 ContentSize()
    {
        float along = m_children.Count > 0 ? -Pixels(m_spacing, m_spacingRelativeTo, !m_vertical) : 0f;
        float across = 0f;
        foreach (UIComponent child in m_children)
        {
            along += child.Outer(m_vertical) + Pixels(m_spacing, m_spacingRelativeTo, !m_vertical);
            across = Math.Max(across, child.Outer(!m_vertical));
        }
        return Along(along, across);
    }
}

public class UIHorizontalList : UIList
{
    public UIHorizontalList(UIComponent _parent, string _name) : base(_parent, false, -1, _name)
    {
    }
}

public class UIVerticalList : UIList
{
    public UIVerticalList(UIComponent _parent, string _name) : base(_parent, true, -1, _name)
    {
    }
}

// A row of equal columns.
public class UIFixedWidthHList : UIList
{
    public UIFixedWidthHList(UIComponent _parent, int _columns, string _name) : base(_parent, false, _columns, _name)
    {
    }
}

// A column of equal rows.
public class UIFixedHeightVList : UIList
{
    public UIFixedHeightVList(UIComponent _parent, int _rows, string _name) : base(_parent, true, _rows, _name)
    {
    }
}

/// <summary>
/// What blocks are placed in: a column of them.
/// </summary>
public class UIContainer : UIVerticalList, IContainer
{
    public UIContainer(UIComponent _parent, string _name) : base(_parent, _name)
    {
        RemoveDrawHandler();
    }
}

/// <summary>
/// A sprite frame filling the component, tinted by its colour. The art is missing, so the mesh
/// only carries the frame's name.
/// </summary>
public class UICSpriteFitted : UIComponent
{
    public Sprite m_frame;
    public Color m_color;
    private Material m_material = ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material);

    public UICSpriteFitted(UIComponent _parent, Sprite _frame, string _color = null) : base(_parent, _frame.name)
    {
        m_frame = _frame;
        m_color = _color == null ? Color.white : DebugDraw.HexToColor(_color);
        m_drawHandler = DrawSprite;
    }

    public void SetColor(string _color)
    {
        m_color = DebugDraw.HexToColor(_color);
        DrawSprite(this);
    }

    public void SetSharedMaterial(Material _material)
    {
        m_material = _material;
    }

    // From now on it draws with its own copy of its material, on the given shader.
    public void SetOverrideShader(Shader _shader)
    {
        Material material = new Material();
        material.name = m_material.name;
        material.color = m_material.color;
        material.shader = _shader;
        m_material = material;
    }

    private void DrawSprite(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(m_entity, true);
        Mesh mesh = GeometryGenerator.GenerateFlatMesh(new GGData(DebugDraw.GetRect(m_actualWidth, m_actualHeight, Vector3.zero), m_color, new UVRect(0f, 0f, 1f, 1f)));
        mesh.name = m_frame.name;
        PrefabS.AddMeshComponent(m_TC, Vector3.zero, mesh, m_material, m_camera);
    }
}

public enum Align
{
    Left,
    Center,
    Right
}

// A text style.
public class FontData
{
    public float m_size;
}

// The text mesh that shows an entity's text.
public class TextMeshC
{
    public Entity p_entity;
    public TextMeshPro m_textMesh;
}

/// <summary>
/// A text fitted to the component: its font size is the largest at which it fits, at about 0.6
/// of a size per character across, kept between the set smallest and largest (at first 0 and its
/// font's size).
/// </summary>
public class UICTextFitted : UIComponent
{
    public TextMeshC m_tmc = new TextMeshC();
    private float m_minFontSize;
    private float m_maxFontSize;
    private RelativeTo m_fontSizeRelativeTo;

    public UICTextFitted(UIComponent _parent, string _text, FontData _fontData) : base(_parent, _text)
    {
        m_tmc.p_entity = m_entity;
        m_tmc.m_textMesh = m_TC.transform.gameObject.AddComponent<TextMeshPro>();
        m_tmc.m_textMesh.text = _text;
        SetMinMaxFontSize(0f, _fontData.m_size);
        m_drawHandler = FitText;
    }

    public void SetText(string _text)
    {
        m_tmc.m_textMesh.text = _text;
        FitText(this);
    }

    public void SetMinMaxFontSize(float _min, float _max, RelativeTo _relativeTo = UIManager.DefaultRelativeTo)
    {
        m_minFontSize = _min;
        m_maxFontSize = _max;
        m_fontSizeRelativeTo = _relativeTo;
    }

    public void SetTextAlign(Align _align)
    {
        m_tmc.m_textMesh.alignment = (TextAlignmentOptions)_align;
    }

    private void FitText(UIComponent _c)
    {
        float fits = Math.Min(m_actualHeight, m_actualWidth / (0.6f * Math.Max(1, m_tmc.m_textMesh.text.Length)));
        float min = Pixels(m_minFontSize, m_fontSizeRelativeTo, false);
        m_tmc.m_textMesh.fontSize = Math.Min(Math.Max(fits, min), Pixels(m_maxFontSize, m_fontSizeRelativeTo, false));
    }
}
