/*
 * Keeps a name-indexed registry of asset descriptors and loads each one on demand. Each
 * ResourcePool.Asset adds itself to m_assets when it is constructed, so the readonly fields of a
 * [ResourcePool] table are registered as that table's static fields initialize. C# guarantees that
 * happens no later than the first use of one of those fields, and only then can GetAsset find the
 * table's descriptors by name. ResourceManager then turns a descriptor into a loaded object
 * through Resources.Load on its path, caching the result per descriptor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum RESOURCE_CATEGORY
{
    SHARED
}

/// <summary>
/// Marks a static table of asset descriptors.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ResourcePoolAttribute : Attribute
{
}

/// <summary>
/// Every asset descriptor, registered under its lookup name.
/// </summary>
public static class ResourcePool
{
    /// <summary>
    /// Assigned through the indexer, so a later descriptor with the same lookup name replaces the
    /// earlier one instead of throwing.
    /// </summary>
    public static Dictionary<string, Asset> m_assets = new Dictionary<string, Asset>();

    public class Asset
    {
        public RESOURCE_CATEGORY m_category;
        public int m_group;
        public string m_lookupName;
        public string m_path;
        public string m_id;
        public string m_typeName;
        public string m_bundleName;

        public Asset(RESOURCE_CATEGORY _category, int _group, string _lookupName, string _path, string _id, string _typeName, string _bundleName)
        {
            m_category = _category;
            m_group = _group;
            m_lookupName = _lookupName;
            m_path = _path;
            m_id = _id;
            m_typeName = _typeName;
            m_bundleName = _bundleName;
            // Self-registration here is what fills the registry; nothing else adds to m_assets.
            m_assets[_lookupName] = this;
        }
    }

    /// <summary>
    /// Carries the asset's type only in its generic argument; the constructor just passes
    /// everything to the base, and m_typeName still holds the type as a string.
    /// </summary>
    public class Asset<T> : Asset where T : UnityEngine.Object
    {
        public Asset(RESOURCE_CATEGORY _category, int _group, string _lookupName, string _path, string _id, string _typeName, string _bundleName)
            : base(_category, _group, _lookupName, _path, _id, _typeName, _bundleName)
        {
        }
    }

    public static Asset GetAsset(string _lookupName)
    {
        Asset asset;
        // An unknown name gives null rather than an exception.
        return m_assets.TryGetValue(_lookupName, out asset) ? asset : null;
    }
}

/// <summary>
/// Loads each asset once, by its path, and gives the same object after.
/// </summary>
public static class ResourceManager
{
    /// <summary>
    /// Keyed by the descriptor object itself, so two descriptors with the same path get separate
    /// cache entries.
    /// </summary>
    private static Dictionary<ResourcePool.Asset, UnityEngine.Object> m_loaded = new Dictionary<ResourcePool.Asset, UnityEngine.Object>();

    private static T Get<T>(ResourcePool.Asset _asset) where T : UnityEngine.Object, new()
    {
        UnityEngine.Object loaded;
        // Reloads when there is no entry or the cached object is not a T, and that entry is then
        // replaced. A failed load caches null, and since null is never a T, every later call tries
        // Resources.Load again.
        if (!m_loaded.TryGetValue(_asset, out loaded) || !(loaded is T))
        {
            // Resources.Load gives null when nothing of type T lies at the path, so the getters
            // can return null.
            loaded = Resources.Load<T>(_asset.m_path);
            m_loaded[_asset] = loaded;
        }
        return (T)loaded;
    }

    public static Material GetMaterial(ResourcePool.Asset _asset)
    {
        return Get<Material>(_asset);
    }

    public static Shader GetShader(ResourcePool.Asset _asset)
    {
        return Get<Shader>(_asset);
    }

    public static GameObject GetGameObject(ResourcePool.Asset _asset)
    {
        return Get<GameObject>(_asset);
    }
}

/// <summary>
/// Each field is a descriptor registered under its own field name, in group 0, with no bundle name.
/// </summary>
[ResourcePool]
public static class RESOURCE_FRAMEWORK
{
    public static readonly ResourcePool.Asset SolidMat_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "SolidMat_Material", "Framework/SolidMat", "5b1f0c3f2a9e4d7c8e6a1b2c3d4e5f60", "Material", null);
    public static readonly ResourcePool.Asset Line8Mat_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "Line8Mat_Material", "Framework/Line8Mat", "6c2a1d4e3b0f5e8d9f7b2c3d4e5f6071", "Material", null);
    public static readonly ResourcePool.Asset ColorUnlitTransparent_Shader = new ResourcePool.Asset<Shader>(RESOURCE_CATEGORY.SHARED, 0, "ColorUnlitTransparent_Shader", "Framework/ColorUnlitTransparent", "7d3b2e5f4c1a6f9e0a8c3d4e5f607182", "Shader", null);
    public static readonly ResourcePool.Asset Alphatest_Texture2D = new ResourcePool.Asset<Texture2D>(RESOURCE_CATEGORY.SHARED, 0, "Alphatest_Texture2D", "Framework/Alphatest", "8e4c3f6a5d2b7a0f1b9d4e5f60718293", "Texture2D", null);
}

[ResourcePool]
public static class RESOURCE_SKELETON
{
    public static readonly ResourcePool.Asset WoodMaterial_Material = new ResourcePool.Asset<Material>(RESOURCE_CATEGORY.SHARED, 0, "WoodMaterial_Material", "Skeleton/WoodMaterial", "9f5d4a7b6e3c8b1a2c0e5f60718293a4", "Material", null);
}
