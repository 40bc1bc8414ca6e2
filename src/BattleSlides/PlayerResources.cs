/*
 * Data records for the player's holdings and a match result. PlayerResources keeps coin and gem
 * counts and arrays of items and cosmetics, with a lookup by name over the items.
 */
using System.Collections.Generic;
using Skeleton;

namespace BattleSlides
{
    public class PlayerInventoryItem : DataObject
    {
        public string name;
        public string category;
        public string rarity;
        public int amount;
    }

    // A duplicate item turned into coins.
    public class ItemConversionInfo : DataObject
    {
        public string item;
        public string itemType;
        public string rarity;
        public int convertedAmount;
    }

    public class PlayerResources : DataObject
    {
        public int coins;
        public int gems;
        public PlayerInventoryItem[] items = new PlayerInventoryItem[0];
        public PlayerInventoryItem[] cosmetics = new PlayerInventoryItem[0];

        /// <summary>
        /// Returns every item whose name matches _name exactly, case included. Several entries can
        /// share a name, and no match gives an empty array.
        /// </summary>
        public PlayerInventoryItem[] GetItems(string _name)
        {
            return System.Array.FindAll(items, (_item) => _item.name == _name);
        }
    }

    // The result of a match as the server gives it.
    public class MatchDataObject : DataObject
    {
        public string winnerId;
        public int battleGoldGain;
        /// <summary>
        /// The rank and RP before the match, then after it: the four values
        /// GameManager.CalculateRPChange turns into the RP gained.
        /// </summary>
        public int playerOldRank;
        public int playerOldRP;
        public int playerRank;
        public int playerRP;
        public int playerRating;
        public int newPlayerRating;
        public int playerOldPos;
        public int playerPos;
        public int opponentRating;
        public int newOpponentRating;
        public int opponentOldPos;
        public int opponentPos;
    }

    public class BackgroundSlideData
    {
        public class SlideData
        {
            public string m_name;
        }
    }
}
