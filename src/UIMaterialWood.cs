/*
 * Draws the wood-themed look of the UI. The constructor fills the inherited UIMaterial palette
 * (font colours, body colours, bevel colour sets and screen-scaled widths), and each override
 * redraws one kind of component. Every handler clears the meshes already on the component's
 * entity, builds vertex outlines (mostly with DebugDraw), wraps them in GGData with colours, turns
 * them into flat fills or bevel path meshes with GeometryGenerator, and attaches them to the
 * component's transform with a material and camera. Textured parts use the wood material with the
 * component's UV rect; plain parts use the solid material.
 */
using UnityEngine;

public class UIMaterialWood : UIMaterial
{
    public UIMaterialWood()
    {
        // m_textureMaterial is the wood material used by the textured bodies and bevels below;
        // solid parts fetch SolidMat instead.
        m_textureMaterial = ResourceManager.GetMaterial(RESOURCE_SKELETON.WoodMaterial_Material);

        // Font Coloring
        m_headerFontColors = new FontColors("#ffdb96", "#603b0c", null, null, null, 0, -0.5f, 0.618f, 0.2f);
        m_bodyFontColors = new FontColors("#ffefd0", null, null, null, null, 0, -0.5f, 0.618f, 0.2f);

        // Info Popup Coloring
        m_popupCloseButtonColor = DebugDraw.HexToColor("#65402c");
        m_popupBodyColor = DebugDraw.HexToColor("#825326");
        m_popupHeaderColor = DebugDraw.HexToColor("#88592b");
        m_popupFooterColor = DebugDraw.HexToColor("#88592b");
        // SetColorsByAngleToPath picks from these by each segment's direction; this set has four
        // colours, the button sets eight and the active tab and divider sets two.
        m_popupBevelColors = new ColorsByDirection(new Color[]
        {
            DebugDraw.HexToColor("#6e4630"),
            DebugDraw.HexToColor("#a57150"),
            DebugDraw.HexToColor("#6e4630"),
            DebugDraw.HexToColor("#583521")
        }, 0);

        // Regular Button Coloring
        m_buttonFontColors = new FontColors("#ffefd0", null, null, null, null, 0, -0.5f, 0.618f, 0.2f);
        // Used by ButtonDrawHandler; SettingsButtonDrawHandler also uses these bevel colours but
        // sets its own body colour.
        m_buttonBody = DebugDraw.HexToColor("#825326");
        m_buttonBevelColors = new ColorsByDirection(new Color[]
        {
            DebugDraw.HexToColor("#6e4630"),
            DebugDraw.HexToColor("#9f8b75"),
            DebugDraw.HexToColor("#a57150"),
            DebugDraw.HexToColor("#a57150"),
            DebugDraw.HexToColor("#6e4630"),
            DebugDraw.HexToColor("#583521"),
            DebugDraw.HexToColor("#583521"),
            DebugDraw.HexToColor("#583521")
        }, 0);
        // The disabled body and bevel colours are used by MainTabButtonDisabledDrawHandler.
        m_buttonDisabledBody = DebugDraw.HexToColor("222222");
        m_buttonDisabledBevelColors = new ColorsByDirection(new Color[]
        {
            DebugDraw.HexToColor("#222222"),
            DebugDraw.HexToColor("#222222"),
            DebugDraw.HexToColor("#222222"),
            DebugDraw.HexToColor("#222222"),
            DebugDraw.HexToColor("#222222"),
            DebugDraw.HexToColor("#222222"),
            DebugDraw.HexToColor("#222222"),
            DebugDraw.HexToColor("#222222")
        }, 0);
        m_buttonHighlightBody = DebugDraw.HexToColor("#00D848");
        m_buttonHighlightBevelColors = new ColorsByDirection(new Color[]
        {
            DebugDraw.HexToColor("#2ABB49"),
            DebugDraw.HexToColor("#CAF186"),
            DebugDraw.HexToColor("#62CC5D"),
            DebugDraw.HexToColor("#008A2A"),
            DebugDraw.HexToColor("#008529"),
            DebugDraw.HexToColor("#008529"),
            DebugDraw.HexToColor("#008529"),
            DebugDraw.HexToColor("#009631")
        }, 0);

        // Main Tabs Coloring
        m_tabsMainActiveFontColors = new FontColors("#FFEDC8", null, null, null, null, 0, -0.5f, 0.618f, 0.2f);
        m_tabsMainInactiveFontColors = new FontColors("#ffefd0", null, null, null, null, 0, -0.5f, 0.618f, 0.2f);
        // Active and inactive tab colours are used by MainTabButtonActiveDrawHandler and
        // MainTabButtonDrawHandler respectively.
        m_tabsMainActiveBody = DebugDraw.HexToColor("#805023");
        m_tabsMainInactiveBody = DebugDraw.HexToColor("#624021");
        m_tabsMainActiveDropdownShadow = DebugDraw.HexToColor("#362515");
        m_tabsMainActiveBevelColors = new ColorsByDirection(new Color[]
        {
            DebugDraw.HexToColor("#936233"),
            DebugDraw.HexToColor("#593614"),
        }, 90);
        m_tabsMainInactiveBevelColors = new ColorsByDirection(new Color[]
        {
            DebugDraw.HexToColor("#402a16"),
            DebugDraw.HexToColor("#72532e"),
            DebugDraw.HexToColor("#402a16"),
            DebugDraw.HexToColor("#2a1d14")
        }, 0);
        // Divider colours feed the two lines drawn in MainTabsDividerDrawHandler.
        m_tabsMainDividerColors = new ColorsByDirection(new Color[]
        {
            DebugDraw.HexToColor("#6b4927"),
            DebugDraw.HexToColor("#6b4420"),
        }, 0);

        // Header Tabs Coloring
        m_tabsHeaderActiveFontColors = new FontColors("#ffefd0", null, null, null, null, 0, -0.5f, 0.618f, 0.2f);
        m_tabsHeaderInactiveFontColors = new FontColors("#ffefd0", null, null, null, null, 0, -0.5f, 0.618f, 0.2f);

        // Other Constants
        m_defaultBevelWidth = 0.0054f * UIManager.ScreenShortestSize;
        m_smallBevelWidth = 0.0027f * UIManager.ScreenShortestSize;
        m_dropdownShadowHeight = 0.015f * UIManager.ScreenShortestSize;
    }

    /// <summary>
    /// _c is the whole popup, _h its header and _f its footer; every mesh here, header and footer
    /// included, is attached to _c's transform.
    /// </summary>
    public override void PopupDrawHandler(UIComponent _c, UIComponent _h, UIComponent _f)
    {
        // Clears only _c's old meshes; the footer entity is cleared further down and _h's entity
        // is not cleared in this method.
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);

        // Add Body
        Vector2[] popupBodyVerts = DebugDraw.GetRect(_c.m_actualWidth, _c.m_actualHeight, Vector3.zero, true);
        GGData ggd = new GGData(popupBodyVerts);
        ggd.SetColor(m_popupBodyColor);
        Mesh mesh = GeometryGenerator.GenerateFlatMesh(ggd);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, mesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);

        // Add Bevel
        ggd = new GGData(popupBodyVerts);
        ggd.SetColorsByAngleToPath(m_popupBevelColors);
        // Outside places the bevel band on the outer side of the outline, whereas the button
        // handlers use Inside.
        mesh = GeometryGenerator.GeneratePathMesh(ggd, m_defaultBevelWidth, Position.Outside);
        // The -z offset of one unit puts the bevel at a separate depth from the body at z 0.
        PrefabS.AddMeshComponent(_c.m_TC, -Vector3.forward, mesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);

        // Add Header
        Vector2[] headerVerts = DebugDraw.GetRect(_h.m_actualWidth, _h.m_actualHeight, Vector3.up * ((_c.m_actualHeight / 2) - _h.m_actualHeight), true);
        ggd = new GGData(headerVerts);
        ggd.SetColor(m_popupHeaderColor);
        mesh = GeometryGenerator.GenerateFlatMesh(ggd);
        PrefabS.AddMeshComponent(_c.m_TC, -Vector3.forward, mesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);

        // Add Footer
        PrefabS.RemoveComponentsByEntity(_f.m_entity, true);
        // Footer offset lies below the popup: height 400 and footer 40 give -(200 + 40) = -240.
        Vector2[] footerVerts = DebugDraw.GetRect(_f.m_actualWidth, _f.m_actualHeight, Vector3.down * ((_c.m_actualHeight / 2) + _f.m_actualHeight), true);
        ggd = new GGData(footerVerts);
        ggd.SetColor(m_popupFooterColor);
        mesh = GeometryGenerator.GenerateFlatMesh(ggd);
        PrefabS.AddMeshComponent(_c.m_TC, -Vector3.forward, mesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);
    }

    /// <summary>
    /// Fills the area with two half-height gradient bands that mirror each other about the middle
    /// line.
    /// </summary>
    public override void PopupScrollableContentDrawHandler(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);

        // Upper band: height H/2 shifted up by H/4; with H = 200 it is 100 tall at +50, and the
        // lower band sits at -50.
        Vector2[] wall = DebugDraw.GetRect(_c.m_actualWidth, _c.m_actualHeight / 2, Vector2.up * _c.m_actualHeight / 4);
        GGData wallData = new GGData(wall);
        // The gradient colours are inherited and not set in this constructor; the lower band
        // passes them in the opposite order, which mirrors the gradient.
        wallData.SetColorGradientVertical(m_tabsHeaderContentGradientCenter, m_tabsHeaderContentGradientTop);
        Mesh wallMesh = GeometryGenerator.GenerateFlatMesh(wallData);

        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, wallMesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);

        wall = DebugDraw.GetRect(_c.m_actualWidth, _c.m_actualHeight / 2, Vector2.down * _c.m_actualHeight / 4);
        wallData = new GGData(wall);
        wallData.SetColorGradientVertical(m_tabsHeaderContentGradientTop, m_tabsHeaderContentGradientCenter);
        wallMesh = GeometryGenerator.GenerateFlatMesh(wallData);

        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, wallMesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);
    }

    public override void PopupCloseButtonDrawHandler(UIComponent _c)
    {
        // Side length is a quarter of the smaller dimension: a 40 by 60 component gives 10.
        float buttonSideLength = 0.25f * _c.m_actualHeight;
        if (_c.m_actualHeight > _c.m_actualWidth)
        {
            buttonSideLength = 0.25f * _c.m_actualWidth;
        }

        float popupYHalf = _c.m_actualHeight / 2;
        float popupXHalf = _c.m_actualWidth / 2;

        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);

        // Builds a closed X-shaped outline spanning the whole component. For 40 by 40 (side 10,
        // halves 20) the first six points are (20,-10), (10,-20), (0,-10), (-10,-20), (-20,-10),
        // (-10,0), tracing the lower arms.
        Vector2[] X = new Vector2[13];
        X[0] = new Vector2(popupXHalf, buttonSideLength - popupYHalf);
        X[1] = new Vector2(popupXHalf - buttonSideLength, -popupYHalf);
        X[2] = new Vector2(0, -buttonSideLength);
        X[3] = new Vector2(buttonSideLength - popupXHalf, -popupYHalf);
        X[4] = new Vector2(-popupXHalf, buttonSideLength - popupYHalf);
        X[5] = new Vector2(-buttonSideLength, 0);
        // Points 6 to 11 are the first six negated, a half turn about the centre that traces the
        // upper arms; X[12] repeats X[0] to close the loop, which is why the array has 13 slots.
        for (int i = 0; i < 6; ++i)
            X[6 + i] = new Vector2(-X[i].x, -X[i].y);
        X[12] = X[0];
        GGData closeButtonData = new GGData(X);
        closeButtonData.SetColor(m_popupCloseButtonColor);
        Mesh closeButtonMesh = GeometryGenerator.GenerateFlatMesh(closeButtonData);

        // Solid material without UVs, so the X is a flat fill of the close-button colour.
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, closeButtonMesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);
    }

    /// <summary>
    /// Draws a rounded body in the wood material, then an inner bevel along the same outline.
    /// </summary>
    public override void ButtonDrawHandler(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);
        UVRect uvRect = _c.GetUVRect();

        // Draw solid body
        Vector2[] buttonBody = DebugDraw.GetRoundedRect(_c.m_actualWidth, _c.m_actualHeight, m_roundedRectRadiusSmall, 2, Vector3.zero, true);
        // Passing uvRect makes the body sample the component's region of the wood texture.
        GGData ggdM = new GGData(buttonBody, m_buttonBody, uvRect);
        Mesh flatMesh = GeometryGenerator.GenerateFlatMesh(ggdM);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, flatMesh, m_textureMaterial, _c.m_camera);

        // Wood bevel
        ggdM = new GGData(buttonBody);
        ggdM.SetColorsByAngleToPath(m_buttonBevelColors);
        Mesh pathMesh = GeometryGenerator.GeneratePathMesh(ggdM, m_defaultBevelWidth, Position.Inside);
        // Path meshes need their UVs generated after creation so the bevel maps into the same
        // texture region as the body.
        GeometryGenerator.GenerateUVs(pathMesh, ggdM.m_dim, uvRect, 1f, 1f);
        // A -0.1 z offset separates the bevel from the body at z 0.
        PrefabS.AddMeshComponent(_c.m_TC, -0.1f * Vector3.forward, pathMesh, m_textureMaterial, _c.m_camera);
    }

    public override void SettingsButtonDrawHandler(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);
        UVRect uvRect = _c.GetUVRect();

        // Draw solid body
        float bevel = _c.m_actualWidth * 0.05f;
        Color col = DebugDraw.HexToColor("#774D1E");
        Vector2[] body = DebugDraw.GetRoundedRect(_c.m_actualWidth, _c.m_actualHeight, _c.m_actualWidth * 0.1f);
        GGData ggd = new GGData(body, col, uvRect);
        Mesh flatMesh = GeometryGenerator.GenerateFlatMesh(ggd);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, flatMesh, m_textureMaterial, _c.m_camera);

        // Wood bevel
        ggd.SetColorsByAngleToPath(m_buttonBevelColors);
        Mesh pathMesh = GeometryGenerator.GeneratePathMesh(ggd, bevel, Position.Outside);
        GeometryGenerator.GenerateUVs(pathMesh, ggd.m_dim, uvRect);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, pathMesh, m_textureMaterial, _c.m_camera);
    }

    /// <summary>
    /// Draws a single rounded fill in the solid material with no bevel.
    /// </summary>
    public override void ContentBoxDrawHandler(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);

        Vector2[] forwardGroundVerts = DebugDraw.GetRoundedRect(_c.m_actualWidth, _c.m_actualHeight, m_roundedRectRadiusSmall, 2, Vector3.zero, true);
        GGData ggd = new GGData(forwardGroundVerts, m_tabsMainActiveBody);
        // SetColor replaces the m_tabsMainActiveBody colour passed to the constructor one line
        // earlier.
        ggd.SetColor("6b3d10");
        Mesh flatMesh = GeometryGenerator.GenerateFlatMesh(ggd);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, flatMesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);
    }

    /// <summary>
    /// Draws the active main tab: a textured body, shadow strips above and below, and bevel lines
    /// on the top and bottom edges only.
    /// </summary>
    public override void MainTabButtonActiveDrawHandler(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);
        UVRect uvRect = _c.GetUVRect();

        // Draw solid body
        Vector2[] verts = DebugDraw.GetRect(_c.m_actualWidth, _c.m_actualHeight, Vector3.zero, true);
        GGData ggdM = new GGData(verts, m_tabsMainActiveBody, uvRect);
        Mesh flatMesh = GeometryGenerator.GenerateFlatMesh(ggdM);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, flatMesh, m_textureMaterial, _c.m_camera);

        // Add dropdown shadows
        var dropDownVerts = DebugDraw.GetRect(_c.m_actualWidth, m_dropdownShadowHeight, 0.1f * Vector3.forward, true);
        // Puts the strip half its own height beyond the bottom edge: tab height 60 and strip 10
        // give -(30 + 5) = -35; z is then set to -1.
        Vector3 ddOffset = Vector3.down * ((_c.m_actualHeight / 2) + (m_dropdownShadowHeight / 2));
        ddOffset.z = -1;
        ggdM = new GGData(dropDownVerts);
        ggdM.SetColorGradientVertical(Color.clear, m_tabsMainActiveDropdownShadow);
        flatMesh = GeometryGenerator.GenerateFlatMesh(ggdM);
        PrefabS.AddMeshComponent(_c.m_TC, ddOffset, flatMesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);

        ddOffset = Vector3.up * ((_c.m_actualHeight / 2) + (m_dropdownShadowHeight / 2));
        ddOffset.z = -1;
        ggdM = new GGData(dropDownVerts);
        // The gradient order is reversed for the upper strip, mirroring the lower one.
        ggdM.SetColorGradientVertical(m_tabsMainActiveDropdownShadow, Color.clear);
        flatMesh = GeometryGenerator.GenerateFlatMesh(ggdM);
        PrefabS.AddMeshComponent(_c.m_TC, ddOffset, flatMesh, ResourceManager.GetMaterial(RESOURCE_FRAMEWORK.SolidMat_Material), _c.m_camera);

        // Add Wood bevel
        Vector2[] b = new Vector2[2];
        b[0] = new Vector2(-_c.m_actualWidth / 2, _c.m_actualHeight / 2);
        b[1] = new Vector2(_c.m_actualWidth / 2, _c.m_actualHeight / 2);
        ggdM = new GGData(b);
        ggdM.SetColorsByAngleToPath(m_tabsMainActiveBevelColors);
        Mesh pathMesh = GeometryGenerator.GeneratePathMesh(ggdM, m_defaultBevelWidth, Position.Inside, false);
        GeometryGenerator.GenerateUVs(pathMesh, ggdM.m_dim, uvRect, 1f, 1f);
        PrefabS.AddMeshComponent(_c.m_TC, -0.1f * Vector3.forward, pathMesh, m_textureMaterial, _c.m_camera);

        b[0] = new Vector2(_c.m_actualWidth / 2, -_c.m_actualHeight / 2);
        b[1] = new Vector2(-_c.m_actualWidth / 2, -_c.m_actualHeight / 2);
        ggdM = new GGData(b);
        ggdM.SetColorsByAngleToPath(m_tabsMainActiveBevelColors);
        pathMesh = GeometryGenerator.GeneratePathMesh(ggdM, m_defaultBevelWidth, Position.Inside, false);
        GeometryGenerator.GenerateUVs(pathMesh, ggdM.m_dim, uvRect, 1f, 1f);
        PrefabS.AddMeshComponent(_c.m_TC, -0.1f * Vector3.forward, pathMesh, m_textureMaterial, _c.m_camera);
    }

    /// <summary>
    /// Draws an inactive main tab: a body in the inactive colour with an inner bevel around the
    /// full rectangle.
    /// </summary>
    public override void MainTabButtonDrawHandler(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);
        UVRect uvRect = _c.GetUVRect();

        // Draw solid body
        Vector2[] verts = DebugDraw.GetRect(_c.m_actualWidth, _c.m_actualHeight, Vector3.zero, true);
        // The body starts white and SetColor then applies the inactive tab colour.
        GGData ggdM = new GGData(verts, Color.white, uvRect);
        ggdM.SetColor(m_tabsMainInactiveBody);
        Mesh flatMesh = GeometryGenerator.GenerateFlatMesh(ggdM);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, flatMesh, m_textureMaterial, _c.m_camera);

        // Add Wood bevel
        ggdM = new GGData(verts);
        ggdM.SetColorsByAngleToPath(m_tabsMainInactiveBevelColors);
        Mesh pathMesh = GeometryGenerator.GeneratePathMesh(ggdM, m_defaultBevelWidth, Position.Inside);
        GeometryGenerator.GenerateUVs(pathMesh, ggdM.m_dim, uvRect, 1f, 1f);
        PrefabS.AddMeshComponent(_c.m_TC, -0.1f * Vector3.forward, pathMesh, m_textureMaterial, _c.m_camera);
    }

    /// <summary>
    /// Draws the divider between main tabs as two vertical bevel lines near the component's left
    /// edge.
    /// </summary>
    public override void MainTabsDividerDrawHandler(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);
        UVRect uvRect = _c.GetUVRect();
        // Width scales with the shorter screen side; for example 0.01 on a 1080 short side gives
        // 10.8, so each line's band is 5.4.
        float width = m_tabsMainSideDividerWidth * UIManager.ScreenShortestSize;

        // Add Wood bevel
        Vector2[] b = new Vector2[2];
        b[0] = new Vector2(-_c.m_actualWidth / 2, -_c.m_actualHeight / 2);
        b[1] = new Vector2(-_c.m_actualWidth / 2, _c.m_actualHeight / 2);
        GGData ggd = new GGData(b);
        ggd.SetColorsByAngleToPath(m_tabsMainDividerColors);
        Mesh pathMesh = GeometryGenerator.GeneratePathMesh(ggd, width / 2, Position.Inside, false);
        GeometryGenerator.GenerateUVs(pathMesh, ggd.m_dim, uvRect, 1f, 1f);
        PrefabS.AddMeshComponent(_c.m_TC, -0.1f * Vector3.forward, pathMesh, m_textureMaterial, _c.m_camera);

        b = new Vector2[2];
        b[0] = new Vector2(-_c.m_actualWidth / 2 + width, _c.m_actualHeight / 2);
        b[1] = new Vector2(-_c.m_actualWidth / 2 + width, -_c.m_actualHeight / 2);
        ggd = new GGData(b);
        ggd.SetColorsByAngleToPath(m_tabsMainDividerColors);
        pathMesh = GeometryGenerator.GeneratePathMesh(ggd, width / 2, Position.Inside, false);
        GeometryGenerator.GenerateUVs(pathMesh, ggd.m_dim, uvRect, 1f, 1f);
        PrefabS.AddMeshComponent(_c.m_TC, -0.1f * Vector3.forward, pathMesh, m_textureMaterial, _c.m_camera);
    }

    /// <summary>
    /// Same as MainTabButtonDrawHandler but with the disabled body and bevel colours.
    /// </summary>
    public override void MainTabButtonDisabledDrawHandler(UIComponent _c)
    {
        PrefabS.RemoveComponentsByEntity(_c.m_entity, true);
        UVRect uvRect = _c.GetUVRect();

        // Draw solid body
        Vector2[] verts = DebugDraw.GetRect(_c.m_actualWidth, _c.m_actualHeight, Vector3.zero, true);
        GGData ggdM = new GGData(verts, Color.white, uvRect);
        ggdM.SetColor(m_buttonDisabledBody);
        Mesh flatMesh = GeometryGenerator.GenerateFlatMesh(ggdM);
        PrefabS.AddMeshComponent(_c.m_TC, Vector3.zero, flatMesh, m_textureMaterial, _c.m_camera);

        // Add Wood bevel
        ggdM = new GGData(verts);
        ggdM.SetColorsByAngleToPath(m_buttonDisabledBevelColors);
        Mesh pathMesh = GeometryGenerator.GeneratePathMesh(ggdM, m_defaultBevelWidth, Position.Inside);
        GeometryGenerator.GenerateUVs(pathMesh, ggdM.m_dim, uvRect, 1f, 1f);
        PrefabS.AddMeshComponent(_c.m_TC, -0.1f * Vector3.forward, pathMesh, m_textureMaterial, _c.m_camera);
    }
}
