using UnityEngine;

/// <summary>
/// Masks are bit sets. CP_LAYER_ALL is 0x11111111, and every other mask here is a subset of it.
/// </summary>
public class CollisionHandlers
{
    public static uint CP_LAYER_UNIT = 17u;
    public static uint CP_LAYER_GROUND = 272u;
    public static uint CP_QUERY_UNITS_ONLY = 1u;
    public static uint CP_LAYER_ALL = 286331153u;
    public static uint CP_LAYER_AG = 257u;
    public static uint CP_LAYER_AUTODECOS = 268435456u;

    public CollisionHandlers()
    {
    }

    public static void Initialize()
    {

    }
}
