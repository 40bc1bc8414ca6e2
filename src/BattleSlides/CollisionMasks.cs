/*
 * Collision category bit flags: each basic category has its own bit, and composite masks OR those
 * bits to cover one side's ground, air, stealth, structure or dead-unit categories.
 */
using UnityEngine;

namespace BattleSlides
{
    public enum CollisionMasks
    {
		/// <summary>
		/// Zero has no bits set, so it matches no category.
		/// </summary>
		Zero				= 0,
		EnemyGroundMask		= 1 << 1,
		EnemyAirMask		= 1 << 4,
		EnemyStealthGroundMask  = 1 << 12, 
		EnemyStealthAirMask = 1 << 14,

		/// <summary>
		/// Example: EnemyAllGroundMask = 2 | 4096 = 4098.
		/// </summary>
		EnemyAllGroundMask = EnemyGroundMask | EnemyStealthGroundMask,
		EnemyAllAirMask = EnemyAirMask | EnemyStealthAirMask,

		EnemyMask			= EnemyAllAirMask | EnemyAllGroundMask ,

        PlayerGroundMask	= 1 << 0,
        PlayerAirMask		= 1 << 3,
        PlayerStealthGroundMask = 1 << 11,
        PlayerStealthAirMask = 1 << 13,

		PlayerAllGroundMask = PlayerGroundMask | PlayerStealthGroundMask,
		PlayerAllAirMask = PlayerAirMask | PlayerStealthAirMask,

		PlayerMask			= PlayerAllGroundMask | PlayerAllAirMask ,

        EnemyStructureMask		= 1 << 9,
        PlayerStructureMask		= 1 << 8,
        StructureMask			= PlayerStructureMask | EnemyStructureMask ,

        DeadUnitGroundMask		= 1 << 6,
		DeadUnitAirMask			= 1 << 7,
		DeadUnitMask	        = DeadUnitGroundMask | DeadUnitAirMask ,

		/// <summary>
		/// Bits 2, 5 and 10 are used only here and are part of no composite mask.
		/// </summary>
		LevelBoundsMask		    = 1 << 5,
		TargetingSensorMask		= 1 << 2,
		AttackingSensorMask		= 1 << 10
    }
}
