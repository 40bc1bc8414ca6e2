/*
 * Checks the process-wide UnitDatabase and the resource registry. It covers how
 * UnitGroupDataObject data becomes UnitGroupData (tags, level order, unit counts, cost by rarity),
 * which add methods replace an entry and which throw on a used key, and what each getter does with
 * an unknown or null key. It also checks that effects are copied on each get and what unloading a
 * bundle or clearing removes. Finally, BS_RESOURCE.Init must register every asset descriptor once,
 * and ResourceManager must return the same loaded object on repeat calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BattleSlides;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        // UnitDatabase is process-wide: every key here is new.
        private readonly string m_key = Guid.NewGuid().ToString("N");

        public DataTests()
        {
            // Rarity costs the cost assertions read back: bronze 2, silver 5, gold 9; the field is
            // static, so it is set again for every test.
            GameManager.m_armyConfig = new ArmyConfigDataObject { bronzeItemCost = 2, silverItemCost = 5, goldItemCost = 9 };
        }

        /// <summary>
        /// Builds a group named m_key + _name whose unit is m_key + "unit". _levels is read in
        /// pairs of level number and unitCount, with null leaving unitCount unset, so it needs an
        /// even length; Group("x", null, null, 1, "three") makes one level 1 with unitCount
        /// "three".
        /// </summary>
        private UnitGroupDataObject Group(string _name, string _rarity, string _tags, params object[] _levels)
        {
            UnitGroupDataObject data = new UnitGroupDataObject { name = m_key + _name, unitName = m_key + "unit", rarity = _rarity, tags = _tags };
            for (int i = 0; i < _levels.Length; i += 2)
            {
                UnitParameterDataObject level = new UnitParameterDataObject { level = (int)_levels[i] };
                if (_levels[i + 1] != null)
                {
                    level.parameters["unitCount"] = _levels[i + 1];
                }
                data.parameters.Add(level);
            }
            return data;
        }

        [Fact]
        public void GroupsFromDataLeadToTheirUnitAndSkin()
        {
            UnitDatabase.AddSkinDatas(new List<SkinDataObject> { new SkinDataObject { skinID = m_key + "skin", uiAssetName = "knight_frame" } });
            UnitDatabase.AddUnitDatas(new List<UnitDataObject> { new UnitDataObject { name = m_key + "unit", defaultSkinId = m_key + "skin" } });
            // Levels arrive as 3 (count "3"), 1 (count 2) and 2 (no count); the group is expected
            // to sort them to 1, 2, 3 with counts 2, 1, 3, so a string count is parsed and a
            // missing one becomes 1.
            UnitGroupDataObject data = Group("g", "silver", "a, b", 3, "3", 1, 2, 2, null);
            // A rank no other test here sets, so GetUnitGroupsInRank(4242) is expected to hold
            // this group alone.
            data.unlockRank = 4242;
            UnitDatabase.AddUnitGroupDatas(new List<UnitGroupDataObject> { data });

            UnitGroupData group = UnitDatabase.GetUnitGroup(m_key + "g");
            // Tags "a, b" are split on the comma only, so the second keeps its leading space and
            // HasTag matches it exactly.
            Assert.Equal(new[] { "a", " b" }, group.tags);
            Assert.True(group.HasTag(" b"));
            Assert.False(group.HasTag("b"));
            // Silver costs 5 from the constructor's ArmyConfigDataObject.
            Assert.Equal(5, group.cost);
            Assert.Equal(new[] { 1, 2, 3 }, group.groupInfos.Select(_i => _i.level));
            Assert.Equal(new[] { 2, 1, 3 }, group.groupInfos.Select(_i => _i.unitCount));
            // Both 0 and 7 are expected to give the entry of level 3.
            Assert.Equal(3, group.GetLevelInfo(0).level);
            Assert.Equal(3, group.GetLevelInfo(7).level);
            Assert.Same(group, Assert.Single(UnitDatabase.GetUnitGroupsInRank(4242)));

            // The group's unit name leads to the unit, whose default skin id leads to the skin and
            // its UI asset name.
            UnitData unit = UnitDatabase.GetUnit(group.unitName);
            Assert.Equal("knight_frame", UnitDatabase.GetSkin(unit.defaultSkinId).uiAssetName);
        }

        [Fact]
        public void GroupCostTagsAndLevelsFollowTheirRules()
        {
            Assert.Equal(2, new UnitGroupData(Group("b", "bronze", null)).cost);
            Assert.Equal(9, new UnitGroupData(Group("g", "gold", null)).cost);
            // Rarity is matched case-sensitively: "Gold" is not priced as "gold" and is expected
            // to cost 1.
            Assert.Equal(1, new UnitGroupData(Group("G", "Gold", null)).cost);

            // Empty tag text gives null tags rather than an empty array, and with no levels
            // GetLevelInfo(1) throws ArgumentOutOfRangeException; a non-numeric unitCount makes
            // the constructor throw FormatException.
            UnitGroupData empty = new UnitGroupData(Group("e", null, ""));
            Assert.Null(empty.tags);
            Assert.False(empty.HasTag(""));
            Assert.Throws<ArgumentOutOfRangeException>(() => empty.GetLevelInfo(1));
            Assert.Throws<FormatException>(() => new UnitGroupData(Group("x", null, null, 1, "three")));
        }

        [Fact]
        public void AddOverloadsReplaceOrThrowAsDocumented()
        {
            // Adding a group or a UnitDataObject under a name already there replaces the entry,
            // but adding a UnitData with a used name throws ArgumentException.
            UnitDatabase.AddUnitGroupData(Group("g", "bronze", null));
            UnitDatabase.AddUnitGroupData(Group("g", "gold", null));
            Assert.Equal("gold", UnitDatabase.GetUnitGroup(m_key + "g").rarity);

            UnitDatabase.AddUnitData(new UnitDataObject { name = m_key, defaultSkinId = "a" });
            UnitDatabase.AddUnitData(new UnitDataObject { name = m_key, defaultSkinId = "b" });
            Assert.Equal("b", UnitDatabase.GetUnit(m_key).defaultSkinId);
            Assert.Throws<ArgumentException>(() => UnitDatabase.AddUnitData(new UnitData { name = m_key }));

            // Skins go the other way round: AddSkinData throws on a used id, while AddSkinDatas
            // replaces the entry.
            UnitDatabase.AddSkinData(new SkinDataObject { skinID = m_key, uiAssetName = "a" });
            Assert.Throws<ArgumentException>(() => UnitDatabase.AddSkinData(new SkinDataObject { skinID = m_key }));
            UnitDatabase.AddSkinDatas(new List<SkinDataObject> { new SkinDataObject { skinID = m_key, uiAssetName = "b" } });
            Assert.Equal("b", UnitDatabase.GetSkin(m_key).uiAssetName);
        }

        [Fact]
        public void UnknownKeysGiveNullOrThrowPerKind()
        {
            UnitDatabase.AddSkinDatas(new List<SkinDataObject> { new SkinDataObject { skinID = m_key + "1" }, new SkinDataObject { skinID = m_key + "2" } });
            // GetSkins returns skins in the order of the ids asked for, not the order they were
            // added.
            Assert.Equal(new[] { m_key + "2", m_key + "1" }, UnitDatabase.GetSkins(new List<string> { m_key + "2", m_key + "1" }).Select(_s => _s.skinID));

            // Unknown keys differ by kind: a group gives null; a skin gives null and prints an
            // error line; a null skin id throws ArgumentNullException; a null banner id gives
            // null; a unit throws KeyNotFoundException, as does GetSkins when any one id is
            // unknown.
            Assert.Null(UnitDatabase.GetUnitGroup(m_key));
            Assert.Contains("ERROR: Skin not found! id: " + m_key, TestPaths.Printed(() => Assert.Null(UnitDatabase.GetSkin(m_key))));
            Assert.Throws<ArgumentNullException>(() => UnitDatabase.GetSkin(null));
            Assert.Null(UnitDatabase.GetBanner(null));
            Assert.Throws<KeyNotFoundException>(() => UnitDatabase.GetUnit(m_key));
            Assert.Throws<KeyNotFoundException>(() => UnitDatabase.GetSkins(new List<string> { m_key + "1", m_key }));
        }

        [Fact]
        public void EffectsAreCopiedOnEachGet()
        {
            // GetEffectClass is expected to return a new copy on each call, distinct from the
            // added instance and from the previous copy, with m_name kept; an unknown name gives
            // null.
            Effect first = new Effect { m_name = m_key };
            UnitDatabase.AddEffectClass(first);
            Effect copy = UnitDatabase.GetEffectClass(m_key);
            Assert.NotSame(first, copy);
            Assert.NotSame(copy, UnitDatabase.GetEffectClass(m_key));
            Assert.Equal(m_key, copy.m_name);
            Assert.Null(UnitDatabase.GetEffectClass(m_key + "x"));
        }

        [Fact]
        public void UnloadingAndClearingRemoveOnlyWhatTheySay()
        {
            string k = m_key;
            // fill adds one entry of each of the five asset kinds under the same key, so each half
            // of the test starts from a full set.
            Action fill = () =>
            {
                UnitDatabase.AddAnimationData(k, new List<SpriteAnimation>());
                UnitDatabase.AddSpriteData(k, new Sprite[0]);
                UnitDatabase.AddSpineAtlasData(k, "atlas");
                UnitDatabase.AddRuntimeSpineAtlasData(k, "runtime");
                UnitDatabase.AddSpineSkeletonData(k, "skeleton");
            };
            fill();
            // Unloading the bundle drops animations and sprites only; both spine atlases and the
            // skeleton stay.
            UnitDatabase.AssetbundleUnloaded(k);
            Assert.Null(UnitDatabase.GetAnimations(k));
            Assert.False(UnitDatabase.HasSpriteData(k));
            Assert.Equal("atlas", UnitDatabase.GetSpineAtlasData(k));
            Assert.Equal("runtime", UnitDatabase.GetRuntimeSpineAtlasData(k));
            Assert.Equal("skeleton", UnitDatabase.GetSpineSkeletonData(k));

            fill();
            // ClearSpriteData drops only this key's sprites; ClearAnimationDatas then drops
            // animations and runtime spine atlases, while the plain atlas and the skeleton stay.
            UnitDatabase.ClearSpriteData(k);
            Assert.Null(UnitDatabase.GetSprites(k));
            Assert.NotNull(UnitDatabase.GetAnimations(k));
            UnitDatabase.ClearAnimationDatas();
            Assert.Null(UnitDatabase.GetAnimations(k));
            Assert.Null(UnitDatabase.GetRuntimeSpineAtlasData(k));
            Assert.Equal("atlas", UnitDatabase.GetSpineAtlasData(k));
            Assert.Equal("skeleton", UnitDatabase.GetSpineSkeletonData(k));
        }

        [Fact]
        public void EveryDescriptorIsRegisteredAndLoadedOnce()
        {
            BS_RESOURCE.Init();
            Assert.True(BS_RESOURCE.initialized);
            // GetFields without flags returns public fields, and GetValue(null) reads the static
            // descriptor fields Init is expected to have registered.
            FieldInfo[] fields = typeof(BS_RESOURCE).GetFields().Where(_f => _f.FieldType == typeof(ResourcePool.Asset)).ToArray();
            // Each of the 65 descriptors is expected under its field name, in the SHARED category,
            // with m_typeName equal to its generic argument's name, and a 32-digit lowercase hex
            // id that no other descriptor shares.
            Assert.Equal(65, fields.Length);
            foreach (FieldInfo field in fields)
            {
                ResourcePool.Asset asset = (ResourcePool.Asset)field.GetValue(null);
                Assert.Same(asset, ResourcePool.GetAsset(field.Name));
                Assert.Equal(RESOURCE_CATEGORY.SHARED, asset.m_category);
                Assert.Equal(asset.GetType().GetGenericArguments()[0].Name, asset.m_typeName);
                Assert.Matches("^[0-9a-f]{32}$", asset.m_id);
            }
            Assert.Equal(65, fields.Select(_f => ((ResourcePool.Asset)_f.GetValue(null)).m_id).Distinct().Count());
            ResourcePool.Asset frozen = ResourcePool.GetAsset("EffectFrozenMat_Material");
            // One descriptor's path, id and group are pinned as a tuple, and an unregistered name
            // gives null.
            Assert.Equal(("Effects/EffectFrozenMat", "8186a53223d3947168b1fc176377d097", 1), (frozen.m_path, frozen.m_id, frozen.m_group));
            Assert.Null(ResourcePool.GetAsset("Missing_Material"));

            // Loaded objects are named by their path, and a second get of the same game object or
            // shader descriptor returns the same instance.
            GameObject coins = ResourceManager.GetGameObject(BS_RESOURCE.EffectCoinExplosion_b_GameObject);
            Assert.Equal("Effects/EffectCoinExplosion_b", coins.name);
            Assert.Same(coins, ResourceManager.GetGameObject(BS_RESOURCE.EffectCoinExplosion_b_GameObject));
            Shader alpha = ResourceManager.GetShader(RESOURCE_FRAMEWORK.Alphatest_Texture2D);
            Assert.Same(alpha, ResourceManager.GetShader(RESOURCE_FRAMEWORK.Alphatest_Texture2D));
            Material wood = ResourceManager.GetMaterial(RESOURCE_SKELETON.WoodMaterial_Material);
            Assert.Equal("Skeleton/WoodMaterial", wood.name);
        }
    }
}
