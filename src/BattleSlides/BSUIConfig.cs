/*
 * Gives each kind of screen text a FontData built by Font, which sets only its size; gold and RP
 * changes get the largest size, rarity labels the smallest.
 */
namespace BattleSlides
{
    /// <summary>
    /// The screens' text styles. A size is a share of the screen's shortest side.
    /// </summary>
    public static class BSUIConfig
    {
        public static FontData GetGoldFontData()
        {
            return Font(0.06f);
        }

        public static FontData GetRPChangeFontData(bool _gain)
        {
            return Font(0.06f);
        }

        public static FontData GetBannerRankFontData(int _rank)
        {
            return Font(0.05f);
        }

        public static FontData GetBannerNameFontData()
        {
            return Font(0.04f);
        }

        public static FontData GetRewardCategoryFontData()
        {
            return Font(0.04f);
        }

        public static FontData GetRarityFontData(string _rarity)
        {
            return Font(0.03f);
        }

        public static FontData GetDuplicateBadgeFontData()
        {
            return Font(0.04f);
        }

        public static FontData GetGachaItemCountFontData()
        {
            return Font(0.05f);
        }

        /// <summary>
        /// Only m_size is set, so any other FontData fields keep their defaults. For example, 0.06
        /// on the 1080-wide screen the host sets is about 65 px.
        /// </summary>
        private static FontData Font(float _size)
        {
            return new FontData { m_size = _size };
        }
    }
}
