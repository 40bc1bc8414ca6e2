using Skeleton;

namespace BattleSlides
{
    public partial class GameManager
    {
        // Filled by whoever loads the game's data; UnitGroupData takes its item costs from it.
        public static ArmyConfigDataObject m_armyConfig;
    }

    public class ArmyConfigDataObject : DataObject
    {
        public int bronzeItemCost;
        public int silverItemCost;
        public int goldItemCost;
    }
}
