/*
 * Builds a unit group's definition from its data object. The constructor copies the plain fields,
 * splits the tag string, picks a cost from the army config by rarity, and turns each per-level
 * parameter object into a GroupLevelInfo, sorted by level so GetLevelInfo can fall back to the
 * highest level.
 */
using System;
using System.Collections.Generic;

/*
 * ***************** UNIT GROUP DATA **********************
 * - For all general data regarding a specific "rank" or "unit group".
 */
namespace BattleSlides
{
    public class UnitGroupData
    {
        public string name;
        public string unitName;

        public string rarity;
        public int unlockRank = 0;

        public string formation;
        public int cost = 0;

        public List<GroupLevelInfo> groupInfos = new List<GroupLevelInfo>();

        public bool isLive = false;

        public string[] tags;
        public int displayOrder;

        /// <summary>
        /// Leaves cost at 0, tags null and groupInfos empty, so GetLevelInfo throws until levels
        /// are added.
        /// </summary>
        public UnitGroupData() { }

        public UnitGroupData(UnitGroupDataObject _data)
        {
            name = _data.name;
            unitName = _data.unitName;
            rarity = _data.rarity;
            unlockRank = _data.unlockRank;
            formation = _data.formation;
            isLive = _data.isLive;
            displayOrder = _data.displayOrder;

            // Splits on commas without trimming, so "a, b" gives "a" and " b", and HasTag(" b")
            // would be needed to match.
            if (!string.IsNullOrEmpty(_data.tags))
                tags = _data.tags.Split(new char[] { ',' });

            // Any other rarity, including null, costs 1.
            switch (rarity)
            {
                case "bronze":
                    cost = GameManager.m_armyConfig.bronzeItemCost;
                    break;
                case "silver":
                    cost = GameManager.m_armyConfig.silverItemCost;
                    break;
                case "gold":
                    cost = GameManager.m_armyConfig.goldItemCost;
                    break;
                default:
                    cost = 1;
                    break;
            }

            for (int i = 0; i < _data.parameters.Count; i++)
            {
                groupInfos.Add(ParseLevelInfo(_data.parameters[i]));
            }

            // Ascending order makes the last entry the highest level. List.Sort is unstable, so
            // entries with equal levels may come out in any order.
            groupInfos.Sort((x, y) => x.level.CompareTo(y.level));
        }

        /// <summary>
        /// Uses an exact, case-sensitive comparison, and returns false when no tags were set.
        /// </summary>
        public bool HasTag(string _tag)
        {
            if(tags != null)
            {
                for (int i = 0; i < tags.Length; i++)
                {
                    if (tags[i] == _tag)
                        return true;
                }
            }
            return false;
        }

        public GroupLevelInfo ParseLevelInfo(UnitParameterDataObject _data)
        {
            GroupLevelInfo info = new GroupLevelInfo();

            info.level = _data.level;

            // A missing unitCount means 1. Convert.ToInt32 turns "3" or 3 into 3 but throws on
            // non-numeric text.
            if (_data.parameters.ContainsKey("unitCount"))
            {
                info.unitCount = Convert.ToInt32(_data.parameters["unitCount"]);
            }
            else
            {
                info.unitCount = 1;
            }

            return info;
        }

        /// <summary>
        /// Returns the exact level if present; otherwise it returns the last entry. For levels 1, 2
        /// and 5, asking for 3 returns level 5. An empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public GroupLevelInfo GetLevelInfo(int _level)
        {
            for (int i = 0; i < groupInfos.Count; i++)
            {
                if (groupInfos[i].level == _level)
                {
                    return groupInfos[i];
                }
            }

            // return highest level GroupInfo
            return groupInfos[groupInfos.Count - 1];
        }
    }
}
