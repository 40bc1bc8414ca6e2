/*
 * A static, process-wide registry of game content held in string-keyed dictionaries. Loaders push
 * unit and unit-group definitions, cosmetic items, buffs, projectiles, effect prototypes, sprite
 * and animation lists, and Spine text through the Add and Set methods, and gameplay code reads
 * them back by key. Lookups come in two styles: TryGetValue-based getters return null on a miss,
 * while indexer-based getters throw KeyNotFoundException. Most adds overwrite an existing key, but
 * the single-item skin and UnitData adds throw on duplicates. Bundle unloading and the Clear
 * methods drop only the sprite, animation and runtime atlas maps, leaving definitions in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace BattleSlides
{
    public static class UnitDatabase
    {
        private static Dictionary<string, string> m_spineAtlasDatas = new Dictionary<string, string>();
        /// <summary>
        /// Runtime atlas text is kept apart from m_spineAtlasDatas because ClearAnimationDatas
        /// empties only this map.
        /// </summary>
        private static Dictionary<string, string> m_runtimeSpineAtlasDatas = new Dictionary<string, string>();
        private static Dictionary<string, string> m_spineSkeletonDatas = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by atlas name, and also by bundle name in AssetbundleUnloaded, so both uses must
        /// share one key space for unloading to drop the right entries.
        /// </summary>
        private static Dictionary<string, List<Sprite>> m_spriteDatas = new Dictionary<string, List<Sprite>>();
        private static Dictionary<string, List<SpriteAnimation>> m_animationDatas = new Dictionary<string, List<SpriteAnimation>>();
        private static Dictionary<string, BuffDataObject> m_buffDatas = new Dictionary<string, BuffDataObject>();
        private static Dictionary<string, ProjectileDataObject> m_projectileDatas = new Dictionary<string, ProjectileDataObject>();
        private static Dictionary<string, UnitData> m_unitDatas = new Dictionary<string, UnitData>();
        private static Dictionary<string, UnitGroupData> m_unitGroupDatas = new Dictionary<string, UnitGroupData>();
        /// <summary>
        /// Registered prototypes; GetEffectClass hands out copies, so these instances are not
        /// handed to callers.
        /// </summary>
        private static Dictionary<string, Effect> m_effectClasses = new Dictionary<string, Effect>();
        private static Dictionary<string, SkinDataObject> m_skins = new Dictionary<string, SkinDataObject>();
        private static Dictionary<string, BannerDataObject> m_banners = new Dictionary<string, BannerDataObject>();
        private static Dictionary<string, TitleDataObject> m_titles = new Dictionary<string, TitleDataObject>();
        private static Dictionary<string, PortraitDataObject> m_portraits = new Dictionary<string, PortraitDataObject>();

        /// <summary>
        /// String lists per spawner key, stored by reference and emptied only by
        /// ClearSpawnerUnitGroups.
        /// </summary>
        private static Dictionary<string, List<string>> m_spawnerUnits = new Dictionary<string, List<string>>();

        /// <summary>
        /// The UnitGroupData constructor reads GameManager.m_armyConfig to set cost, so that config
        /// must be loaded before groups are added. An existing group with the same name is
        /// replaced.
        /// </summary>
        public static void AddUnitGroupData(UnitGroupDataObject _data)
        {
            m_unitGroupDatas[_data.name] = new UnitGroupData(_data);
        }

        /// <summary>
        /// If the list holds duplicate names, the later entry wins.
        /// </summary>
        public static void AddUnitGroupDatas(List<UnitGroupDataObject> _list)
        {
            foreach (UnitGroupDataObject _data in _list)
            {
                m_unitGroupDatas[_data.name] = new UnitGroupData(_data);
            }
        }

        /// <summary>
        /// Overwrites any unit of the same name, unlike the UnitData overload below.
        /// </summary>
        public static void AddUnitData(UnitDataObject _data)
        {
            m_unitDatas[_data.name] = new UnitData(_data);
        }

        public static void AddUnitDatas(List<UnitDataObject> _list)
        {
            foreach (UnitDataObject data in _list)
            {
                AddUnitData(data);
            }
        }

        /// <summary>
        /// Uses Add, so a duplicate skinID throws ArgumentException, whereas AddSkinDatas silently
        /// overwrites.
        /// </summary>
        public static void AddSkinData(SkinDataObject _skin)
        {
            m_skins.Add(_skin.skinID, _skin);
        }

        public static void AddSkinDatas(List<SkinDataObject> _list)
        {
            foreach (SkinDataObject data in _list)
            {
                m_skins[data.skinID] = data;
            }
        }

        /// <summary>
        /// Banners, portraits and titles are keyed by their own id fields, and a repeated id keeps
        /// the last one seen.
        /// </summary>
        public static void AddBannerDatas(List<BannerDataObject> _list)
        {
            foreach (BannerDataObject data in _list)
            {
                m_banners[data.bannerId] = data;
            }
        }

        public static void AddPortraitDatas(List<PortraitDataObject> _list)
        {
            foreach (PortraitDataObject data in _list)
            {
                m_portraits[data.portraitId] = data;
            }
        }

        public static void AddTitleDatas(List<TitleDataObject> _list)
        {
            foreach (TitleDataObject data in _list)
            {
                m_titles[data.titleId] = data;
            }
        }

        public static void AddBuffData(BuffDataObject _data)
        {
            m_buffDatas[_data.name] = _data;
        }

        public static void AddBuffDatas(List<BuffDataObject> _list)
        {
            foreach (BuffDataObject data in _list)
            {
                m_buffDatas[data.name] = data;
            }
        }

        public static void AddProjectileData(ProjectileDataObject _data)
        {
            m_projectileDatas[_data.name] = _data;
        }

        public static void AddProjectileDatas(List<ProjectileDataObject> _list)
        {
            foreach (ProjectileDataObject data in _list)
            {
                m_projectileDatas[data.name] = data;
            }
        }

        /// <summary>
        /// The list is stored by reference, so later changes made by the caller show up in
        /// GetAnimations.
        /// </summary>
        public static void AddAnimationData(string _atlasName, List<SpriteAnimation> _animations)
        {
            m_animationDatas[_atlasName] = _animations;
        }

        /// <summary>
        /// Returns null for an unknown atlas name rather than throwing.
        /// </summary>
        public static List<SpriteAnimation> GetAnimations(string _atlasName)
        {
            List<SpriteAnimation> _data = null;
            if(m_animationDatas.TryGetValue(_atlasName, out _data))
            {
                return _data;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces the whole sprite map with a new dictionary holding the same list references, so
        /// later adds here do not touch the caller's dictionary but edits to the lists are shared.
        /// </summary>
        public static void SetSpriteData(Dictionary<string, List<Sprite>> _spriteData)
        {
            m_spriteDatas = new Dictionary<string, List<Sprite>>(_spriteData);
        }

        /// <summary>
        /// The array is copied into a new list, unlike the List overload below, which stores the
        /// caller's list itself.
        /// </summary>
        public static void AddSpriteData(string _atlasName, Sprite[] _sprites)
        {
            m_spriteDatas[_atlasName] = new List<Sprite>(_sprites);
        }

        public static void AddSpriteData(string _atlasName, List<Sprite> _sprites)
        {
            m_spriteDatas[_atlasName] = _sprites;
        }

        public static bool HasSpriteData(string _atlasName)
        {
            return m_spriteDatas.ContainsKey(_atlasName); 
        }

        public static List<Sprite> GetSprites(string _atlasName)
        {
            List<Sprite> _data = null;
            if (m_spriteDatas.TryGetValue(_atlasName, out _data))
            {
                return _data;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Concatenates every atlas's sprites in dictionary enumeration order into a new list,
        /// keeping duplicates across atlases. For example, atlases holding 3 and 2 sprites give 5,
        /// and an empty map gives an empty list.
        /// </summary>
        public static List<Sprite> GetAllSprites()
        {
            List<Sprite> spriteList = new List<Sprite>();
            foreach(KeyValuePair<string, List<Sprite>> pair in m_spriteDatas)
            {
                spriteList.AddRange(pair.Value);
            }
            return spriteList;
        }

        /// <summary>
        /// Takes an already-built group, so no cost lookup happens, and it overwrites by name.
        /// </summary>
        public static void AddUnitGroupData(UnitGroupData _data)
        {
            m_unitGroupDatas[_data.name] = _data;
        }

        /// <summary>
        /// Uses Add, so a name already registered (for example, by AddUnitData(UnitDataObject))
        /// throws ArgumentException.
        /// </summary>
        public static void AddUnitData(UnitData _data)
        {
            m_unitDatas.Add(_data.name, _data);
        }

        public static UnitGroupData GetUnitGroup(string _name)
        {
            UnitGroupData _data = null;
            if (m_unitGroupDatas.TryGetValue(_name, out _data))
            {
                return _data;
            }
            return null;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown name, unlike GetUnitGroup, which returns
        /// null.
        /// </summary>
        public static UnitData GetUnit(string _name)
        {
            return m_unitDatas[_name];
        }

        /// <summary>
        /// A missing skin is logged as an error and returns null, so callers must handle null.
        /// </summary>
        public static SkinDataObject GetSkin(string _skinId)
        {
            if (m_skins.ContainsKey(_skinId))
                return m_skins[_skinId];
            else
            {
                Debug.LogError("Skin not found! id: " + _skinId);
                return null;
            }
        }

        /// <summary>
        /// The output order matches the input ids, and any unknown id throws KeyNotFoundException
        /// rather than leaving a null slot. An empty list gives an empty array.
        /// </summary>
        public static SkinDataObject[] GetSkins(List<string> _skinIds)
        {
            SkinDataObject[] skins = new SkinDataObject[_skinIds.Count];
            for(int i = 0; i < skins.Length; i++)
            {
                skins[i] = m_skins[_skinIds[i]];
            }
            return skins;
        }

        /// <summary>
        /// ToList makes a new list, so callers can modify it without changing the registry, though
        /// the items are shared.
        /// </summary>
        public static List<SkinDataObject> GetAllSkins()
        {
            return m_skins.Values.ToList();
        }

        public static List<BannerDataObject> GetBanners()
        {
            return m_banners.Values.ToList();
        }

        /// <summary>
        /// Null or empty ids return null before the lookup, which also avoids ContainsKey throwing
        /// on null.
        /// </summary>
        public static BannerDataObject GetBanner(string _bannerId)
        {
            if (!string.IsNullOrEmpty(_bannerId) && m_banners.ContainsKey(_bannerId))
                return m_banners[_bannerId];
            else
                return null;
        }

        public static List<TitleDataObject> GetTitles()
        {
            return m_titles.Values.ToList();
        }

        public static TitleDataObject GetTitle(string _titleId)
        {
            if (!string.IsNullOrEmpty(_titleId) && m_titles.ContainsKey(_titleId))
                return m_titles[_titleId];
            else
                return null;
        }

        public static List<PortraitDataObject> GetPortraits()
        {
            return m_portraits.Values.ToList();
        }

        public static PortraitDataObject GetPortrait(string _portraitId)
        {
            if (!string.IsNullOrEmpty(_portraitId) && m_portraits.ContainsKey(_portraitId))
                return m_portraits[_portraitId];
            else
                return null;
        }

        public static BuffDataObject GetBuff(string _name)
        {
            return m_buffDatas[_name];
        }

        public static ProjectileDataObject GetProjectileData(string _name)
        {
            return m_projectileDatas[_name];
        }

        public static List<UnitGroupData> GetUnitGroups()
        {
            return m_unitGroupDatas.Values.ToList();
        }

        /// <summary>
        /// Matches unlockRank exactly: asking for rank 2 returns only groups unlocked at 2, not
        /// those at ranks 0 or 1.
        /// </summary>
        public static List<UnitGroupData> GetUnitGroupsInRank(int _rank)
        {
            return GetUnitGroups().FindAll((_group) =>
            {
                return _group.unlockRank == _rank;
            });
        }

        public static void AddEffectClass(Effect _effect)
        {
            m_effectClasses[_effect.m_name] = _effect;
        }

        /// <summary>
        /// Returns GetCopy of the prototype so each caller gets its own instance, or null when the
        /// name is unknown.
        /// </summary>
        public static Effect GetEffectClass(string _name)
        {
            Effect _effect = null;
            if(m_effectClasses.TryGetValue(_name, out _effect))
            {
                return _effect.GetCopy();
            }
            return null;
        }

        /// <summary>
        /// Spine atlas and skeleton text are stored per name and overwrite on repeat. Only the
        /// runtime atlas map is emptied by ClearAnimationDatas.
        /// </summary>
        public static void AddSpineAtlasData(string _name, string _data)
        {
            m_spineAtlasDatas[_name] = _data;
        }

        public static string GetSpineAtlasData(string _name)
        {
            string _returnData = null;
            if (m_spineAtlasDatas.TryGetValue(_name, out _returnData))
            {
                return _returnData;
            }
            else
            {
                return null;
            }
        }

        public static void AddRuntimeSpineAtlasData(string _name, string _data)
        {
            m_runtimeSpineAtlasDatas[_name] = _data;
        }

        public static string GetRuntimeSpineAtlasData(string _name)
        {
            string _returnData = null;
            if (m_runtimeSpineAtlasDatas.TryGetValue(_name, out _returnData))
            {
                return _returnData;
            }
            else
            {
                return null;
            }
        }

        public static void AddSpineSkeletonData(string _name, string _data)
        {
            m_spineSkeletonDatas[_name] = _data;
        }

        public static string GetSpineSkeletonData(string _name)
        {
            string _returnData = null;
            if (m_spineSkeletonDatas.TryGetValue(_name, out _returnData))
            {
                return _returnData;
            }
            else
            {
                return null;
            }
        }

        public static void AddSpawnerUnitGroups(string _key, List<string> _units)
        {
            m_spawnerUnits[_key] = _units;
        }

        /// <summary>
        /// Returns the stored list itself, so changes the caller makes alter the registry's entry.
        /// </summary>
        public static List<string> GetSpawnerUnitGroups(string _key)
        {
            List<string> _returnData = null;
            if (m_spawnerUnits.TryGetValue(_key, out _returnData))
            {
                return _returnData;
            }
            else
            {
                return null;
            }
        }

        public static void ClearSpawnerUnitGroups()
        {
            m_spawnerUnits.Clear();
        }
        public static List<UnitData> GetUnits()
        {
            return m_unitDatas.Values.ToList();
        }

        /// <summary>
        /// Drops only the animation and sprite entries keyed by this bundle name. Spine text,
        /// definitions and the runtime atlas map stay in place, and unknown names are ignored.
        /// </summary>
        public static void AssetbundleUnloaded(string _bundleName)
        {
            if(m_animationDatas.ContainsKey(_bundleName))
            {
                m_animationDatas.Remove(_bundleName);
            }
            if(m_spriteDatas.ContainsKey(_bundleName))
            {
                m_spriteDatas.Remove(_bundleName);
            }
        }

        public static void ClearSpriteData(string _name)
        {
            if(m_spriteDatas.ContainsKey(_name))
            {
                m_spriteDatas.Remove(_name);
            }
        }

        public static void ClearAnimationData(string _name)
        {
            if (m_animationDatas.ContainsKey(_name))
            {
                m_animationDatas.Remove(_name);
            }
        }

        /// <summary>
        /// Also empties the runtime Spine atlas map, but not m_spineAtlasDatas or
        /// m_spineSkeletonDatas.
        /// </summary>
        public static void ClearAnimationDatas()
        {
            m_animationDatas.Clear();
            m_runtimeSpineAtlasDatas.Clear();
        }

        public static void ClearSpriteDatas()
        {
            m_spriteDatas.Clear();
        }
    }
}
