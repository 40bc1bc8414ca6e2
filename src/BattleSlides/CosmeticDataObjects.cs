/*
 * Data records for four kinds of cosmetic, each with its own id field; skins and portraits also
 * name a UI asset.
 */
using Skeleton;

namespace BattleSlides
{
    public class SkinDataObject : DataObject
    {
        public string skinID;
        public string uiAssetName;
    }

    public class BannerDataObject : DataObject
    {
        public string bannerId;
    }

    public class TitleDataObject : DataObject
    {
        public string titleId;
    }

    public class PortraitDataObject : DataObject
    {
        public string portraitId;
        public string uiAssetName;
    }
}
