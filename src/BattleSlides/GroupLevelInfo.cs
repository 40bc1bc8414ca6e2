namespace BattleSlides
{
    //This holds the information for a given level and the unit count at that level.
    public struct GroupLevelInfo
    {
        /// <summary>
        /// The default value has level 0 and unitCount 0.
        /// </summary>
        public int level;
        public int unitCount;
    }
}
