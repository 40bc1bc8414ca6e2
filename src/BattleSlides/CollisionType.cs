/*
 * Ids 20 to 27 tagging each side's units, structures and level ends, plus sensors and dead units.
 */
using UnityEngine;

namespace BattleSlides
{
	public enum CollisionType
	{
		PlayerUnit		= 20,
		EnemyUnit		= 21,
		Sensor			= 22,
		PlayerStructure	= 23,
        EnemyStructure  = 24,
		DeadUnit		= 25,
		PlayerLevelEnd	= 26,
		EnemyLevelEnd	= 27
    }
}
