using System.Collections.Generic;
using Skeleton;

namespace BattleSlides
{
    // A unit group as the game's data gives it; UnitGroupData is built from it.
    public class UnitGroupDataObject : DataObject
    {
        public string name;
        public string unitName;
        public string rarity;
        public int unlockRank;
        public string formation;
        public bool isLive;
        public int displayOrder;
        // Comma-separated.
        public string tags;
        public List<UnitParameterDataObject> parameters = new List<UnitParameterDataObject>();
    }

    // The parameters of one level of a unit group, e.g. "unitCount".
    public class UnitParameterDataObject : DataObject
    {
        public int level;
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
    }

    public class UnitDataObject : DataObject
    {
        public string name;
        public string defaultSkinId;
        public List<string> skinIds = new List<string>();
    }

    public class UnitData
    {
        public string name;
        public string defaultSkinId;
        public List<string> skinIds = new List<string>();

        public UnitData() { }

        public UnitData(UnitDataObject _data)
        {
            name = _data.name;
            defaultSkinId = _data.defaultSkinId;
            skinIds = _data.skinIds;
        }
    }

    public class BuffDataObject : DataObject
    {
        public string name;
    }

    public class ProjectileDataObject : DataObject
    {
        public string name;
    }

    // One animation of a sprite atlas.
    public class SpriteAnimation
    {
    }

    // A battle effect; UnitDatabase keeps one per name as a template and hands out copies.
    public class Effect
    {
        public string m_name;

        public virtual Effect GetCopy()
        {
            return (Effect)MemberwiseClone();
        }
    }
}
