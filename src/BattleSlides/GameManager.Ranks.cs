using System.Collections.Generic;
using Skeleton;
using UnityEngine;

namespace BattleSlides
{
    public partial class GameManager
    {
        // Filled by whoever loads the game's data, one per rank.
        public static List<RankConfigDataObject> m_rankConfigs = new List<RankConfigDataObject>();
        public static bool m_autoplayEnabled = false;

        // Shared by the UI sprites that draw from the atlases with transparency.
        public static Material m_sharedUIAtlasTransparentMaterial = new Material { name = "UIAtlasTransparent" };
        public static Material m_sharedTransparentUnitAtlasMaterial = new Material { name = "UnitAtlasTransparent" };

        public static int MaxRank()
        {
            int max = 0;
            foreach (RankConfigDataObject config in m_rankConfigs)
            {
                max = System.Math.Max(max, config.rank);
            }
            return max;
        }

        public static RankConfigDataObject GetConfigForRank(int _rank)
        {
            return m_rankConfigs.Find((_config) => _config.rank == _rank);
        }

        public static bool GetAutoplayEnabled()
        {
            return m_autoplayEnabled;
        }

        /// <summary>
        /// The RP gained from the old rank and RP to the new ones, across the bars in between;
        /// negative for a loss.
        /// </summary>
        public static int CalculateRPChange(int _oldRank, int _oldRP, int _newRank, int _newRP)
        {
            if (_newRank < _oldRank)
            {
                return -CalculateRPChange(_newRank, _newRP, _oldRank, _oldRP);
            }

            int change = _newRP - _oldRP;
            for (int rank = _oldRank; rank < _newRank; rank++)
            {
                change += GetConfigForRank(rank).requiredRP;
            }
            return change;
        }
    }

    // How many RP fill a rank's bar.
    public class RankConfigDataObject : DataObject
    {
        public int rank;
        public int requiredRP;
    }
}
