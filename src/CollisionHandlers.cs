/*
 * Re-exposes each CollisionLayers value as a public static uint field; the constructor and
 * Initialize have empty bodies.
 */
using ChipmunkEditor;
using UnityEngine;

public class CollisionHandlers
{
    /// <summary>
    /// Each cast runs once at class initialisation; the fields are not readonly, so any code can
    /// reassign them.
    /// </summary>
    public static uint CP_LAYER_UNIT = (uint)CollisionLayers.CP_LAYER_UNIT;
    public static uint CP_LAYER_GROUND = (uint)CollisionLayers.CP_LAYER_GROUND;
    public static uint CP_QUERY_UNITS_ONLY = (uint)CollisionLayers.CP_QUERY_UNITS_ONLY;
    public static uint CP_LAYER_ALL = (uint)CollisionLayers.CP_LAYER_ALL;
    public static uint CP_LAYER_AG = (uint)CollisionLayers.CP_LAYER_AG;
    public static uint CP_LAYER_AUTODECOS = (uint)CollisionLayers.CP_LAYER_AUTODECOS;

    public CollisionHandlers()
    {
    }

    public static void Initialize()
    {

    }
}
