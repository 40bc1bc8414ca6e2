/*
 * Chipmunk layer masks built from bits 0, 4, 8 and 28.
 */
using UnityEngine;

namespace ChipmunkEditor
{
	public enum CollisionLayers : uint
	{
		CP_LAYER_UNIT						= 1 << 4 | 1 << 0,									
		CP_LAYER_GROUND 					= 1 << 8 | 1 << 4,								
		CP_QUERY_UNITS_ONLY					= 1 << 0 ,						
		/// <summary>
		/// The hex sets the lowest bit of every nibble (bits 0, 4, …, 28), which covers every bit
		/// used above.
		/// </summary>
		CP_LAYER_ALL 						= 0x11111111u,
		CP_LAYER_AG							= 1 << 8 | 1 << 0, 												
		CP_LAYER_AUTODECOS					= 1 << 28,  
	}
}
