using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A game object that an entity shows, such as one of its meshes.
/// </summary>
public class PrefabC
{
    public Entity p_entity;
    public GameObject p_gameObject;
}

public static class PrefabS
{
    private static Dictionary<Entity, List<PrefabC>> m_components = new Dictionary<Entity, List<PrefabC>>();

    /// <summary>
    /// Puts the mesh, drawn with the material (or, with _ownMaterial, a copy of it that can be
    /// changed alone), on a new child object of the transform at the offset. The stand-in engine
    /// draws nothing, so the camera is not kept.
    /// </summary>
    public static PrefabC AddMeshComponent(TransformC _tc, Vector3 _offset, Mesh _mesh, Material _material, Camera _camera, bool _ownMaterial = false, bool _receiveShadows = false)
    {
        GameObject go = new GameObject("Mesh");
        go.transform.SetParent(_tc.transform);
        go.transform.localPosition = _offset;
        go.AddComponent<MeshFilter>().mesh = _mesh;
        MeshRenderer renderer = go.AddComponent<MeshRenderer>();
        renderer.material = _material;
        renderer.receiveShadows = _receiveShadows;
        if (_ownMaterial)
        {
            renderer.material = new Material();
            renderer.material.name = _material.name;
            renderer.material.shader = _material.shader;
            renderer.material.color = _material.color;
        }

        PrefabC c = new PrefabC();
        c.p_entity = _tc.p_entity;
        c.p_gameObject = go;
        List<PrefabC> list;
        if (!m_components.TryGetValue(_tc.p_entity, out list))
        {
            list = new List<PrefabC>();
            m_components[_tc.p_entity] = list;
        }
        list.Add(c);
        return c;
    }

    /// <summary>
    /// Forgets the entity's components; with _destroyObjects their game objects go too.
    /// </summary>
    public static void RemoveComponentsByEntity(Entity _entity, bool _destroyObjects)
    {
        List<PrefabC> list;
        if (!m_components.TryGetValue(_entity, out list))
        {
            return;
        }
        m_components.Remove(_entity);
        if (_destroyObjects)
        {
            foreach (PrefabC c in list)
            {
                Object.Destroy(c.p_gameObject);
            }
        }
    }
}
