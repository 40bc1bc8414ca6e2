using System;
using UnityEngine;

/// <summary>
/// A part of the UI: an entity with a transform, the camera that draws it, its laid-out size in
/// pixels and a draw handler that builds its meshes.
/// </summary>
public class UIComponent
{
    public Entity m_entity;
    public TransformC m_TC;
    public Camera m_camera;
    public float m_actualWidth;
    public float m_actualHeight;
    public Action<UIComponent> m_drawHandler;

    public UIComponent(UIComponent _parent, string _name)
    {
        m_entity = new Entity();
        m_TC = new TransformC(m_entity, _name, _parent == null ? null : _parent.m_TC);
        m_camera = CameraS.m_mainCamera;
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

    public virtual void Update()
    {
        if (m_drawHandler != null)
        {
            m_drawHandler(this);
        }
    }
}

// A popup's header and its content container; nothing calls a member of either.
public interface IHeader
{
}

public interface IContainer
{
}

public static class UIManager
{
    public static float ScreenShortestSize
    {
        get { return Math.Min(Screen.width, Screen.height); }
    }
}

public static class CameraS
{
    // The camera that draws the scene and the UI.
    public static Camera m_mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
}
