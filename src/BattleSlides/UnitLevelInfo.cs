namespace BattleSlides
{
    //This is the class that holds the information for a specific level of a unit.
    public struct UnitLevelInfo
    {
        public int level;
        public int attackPower;
        public int maxHealth;
        /// <summary>
        /// Each struct copy holds its own health, so changing one copy leaves the others unchanged.
        /// </summary>
        public int health;
    }
}
