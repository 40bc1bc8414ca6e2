/*
 * Holds one skin's values as public fields: the shared texture material, the font colours for
 * headers, bodies, buttons and tabs, and the colours for popups, buttons and tabs. It also holds
 * bevel, shadow and corner sizes. A subclass fills them and implements the abstract draw handlers,
 * which read them to build a component's meshes.
 */
using UnityEngine;

/// <summary>
/// A UI skin: its colours and sizes, and the draw handlers that build each kind of component's
/// meshes from them.
/// </summary>
public abstract class UIMaterial
{
    public Material m_textureMaterial;

    public FontColors m_headerFontColors;
    public FontColors m_bodyFontColors;
    public FontColors m_buttonFontColors;
    public FontColors m_tabsMainActiveFontColors;
    public FontColors m_tabsMainInactiveFontColors;
    public FontColors m_tabsHeaderActiveFontColors;
    public FontColors m_tabsHeaderInactiveFontColors;

    public Color m_popupCloseButtonColor;
    public Color m_popupBodyColor;
    public Color m_popupHeaderColor;
    public Color m_popupFooterColor;
    /// <summary>
    /// One colour per direction, so each edge of the bevel can be tinted on its own.
    /// </summary>
    public ColorsByDirection m_popupBevelColors;

    public Color m_buttonBody;
    public ColorsByDirection m_buttonBevelColors;
    /// <summary>
    /// Disabled and highlighted buttons each have their own body colour and bevel colours, next to
    /// the normal ones.
    /// </summary>
    public Color m_buttonDisabledBody;
    public ColorsByDirection m_buttonDisabledBevelColors;
    public Color m_buttonHighlightBody;
    public ColorsByDirection m_buttonHighlightBevelColors;

    public Color m_tabsMainActiveBody;
    public Color m_tabsMainInactiveBody;
    public Color m_tabsMainActiveDropdownShadow;
    public ColorsByDirection m_tabsMainActiveBevelColors;
    public ColorsByDirection m_tabsMainInactiveBevelColors;
    public ColorsByDirection m_tabsMainDividerColors;
    /// <summary>
    /// These two defaults are set when the skin is constructed, so a subclass only needs to assign
    /// them to differ.
    /// </summary>
    public Color m_tabsHeaderContentGradientCenter = Color.white;
    public Color m_tabsHeaderContentGradientTop = DebugDraw.HexToColor("#c0c0c0");

    // Sizes in pixels, except the divider's width, a share of the screen's shortest side.
    public float m_defaultBevelWidth;
    public float m_smallBevelWidth;
    public float m_dropdownShadowHeight;
    /// <summary>
    /// Worked out once when the skin is constructed and then kept: a shortest side of 1080 pixels
    /// gives 10.8 pixels.
    /// </summary>
    public float m_roundedRectRadiusSmall = 0.01f * UIManager.ScreenShortestSize;
    public float m_tabsMainSideDividerWidth = 0.01f;

    /// <summary>
    /// The popup handler receives three components, while every other handler receives one.
    /// </summary>
    public abstract void PopupDrawHandler(UIComponent _c, UIComponent _h, UIComponent _f);
    public abstract void PopupScrollableContentDrawHandler(UIComponent _c);
    public abstract void PopupCloseButtonDrawHandler(UIComponent _c);
    public abstract void ButtonDrawHandler(UIComponent _c);
    public abstract void SettingsButtonDrawHandler(UIComponent _c);
    public abstract void ContentBoxDrawHandler(UIComponent _c);
    public abstract void MainTabButtonActiveDrawHandler(UIComponent _c);
    public abstract void MainTabButtonDrawHandler(UIComponent _c);
    public abstract void MainTabsDividerDrawHandler(UIComponent _c);
    public abstract void MainTabButtonDisabledDrawHandler(UIComponent _c);
}
