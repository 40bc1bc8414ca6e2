using UnityEngine;

/// <summary>
/// An entity is an id; the systems keep its components under it.
/// </summary>
public class Entity
{
    private static int m_lastId;

    public readonly int m_id = ++m_lastId;
}

/// <summary>
/// The entity's place in the scene: an engine transform on a game object of its own.
/// </summary>
public class TransformC
{
    public Entity p_entity;
    public Transform transform;

    public TransformC(Entity _entity, string _name, TransformC _parent)
    {
        p_entity = _entity;
        transform = new GameObject(_name).transform;
        transform.SetParent(_parent == null ? null : _parent.transform);
    }
}
