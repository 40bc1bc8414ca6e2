/*
 * Drives three UI blocks frame by frame through UIManager. The battle results cover the gold
 * count, the RP count and rank bar through a rank-up, rating rows at the top rank, and the end
 * callback. The loot-box opening covers reward card order, the remaining count, and ContinueFlow
 * cutting a reveal short. The field picker covers rows of three and taps that do or do not select.
 * The constructor resets static screen, time, locale, resource, UI-root and rank state before each
 * block is built in one fresh container.
 */
using System.Collections.Generic;
using System.Linq;
using BattleSlides;
using MHUtils;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ScreenTests
    {
        private UIContainer m_container;

        public ScreenTests()
        {
            TestPaths.Fresh();
            Screen.width = 1080;
            Screen.height = 1920;
            // Each step of Frames is 0.05 s of Time.deltaTime on a 1080 by 1920 screen.
            Time.deltaTime = 0.05f;
            I18n.Configure(new[] { "en_US" }, "en_US", null, true);
            BS_RESOURCE.Init();
            // UIManager.m_roots is static, so it is cleared to keep blocks left by an earlier test
            // out of this one's updates.
            UIManager.m_roots.Clear();
            m_container = new UIContainer(null, "container");
            GameManager.m_autoplayEnabled = false;
            GameManager.m_rankConfigs = new List<RankConfigDataObject>();
            for (int rank = 1; rank <= 3; rank++)
            {
                // Rank 1 needs 50 RP, rank 2 needs 60 and rank 3, the last, needs 70; the results
                // and RP changes below are worked from these.
                GameManager.m_rankConfigs.Add(new RankConfigDataObject { rank = rank, requiredRP = 40 + 10 * rank });
            }
        }

        // Frames as the game runs them: timers, tweens, the UI.
        private static void Frames(int _n)
        {
            for (int i = 0; i < _n; i++)
            {
                // frameCount is raised before anything updates, so input made in an earlier frame
                // is already old when UIManager sees it.
                Time.frameCount++;
                TimerS.Update();
                TweenS.Update();
                UIManager.Update();
            }
        }

        private static IEnumerable<UIComponent> All(UIComponent _c)
        {
            // Yields every descendant depth-first, each before its own children, leaving _c out;
            // Texts keeps this order, so index 0 is the first text field in the tree.
            return _c.m_children.SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static List<string> Texts(UIComponent _c)
        {
            return All(_c).OfType<UICTextFitted>().Select(t => t.m_tmc.m_textMesh.text).ToList();
        }

        private UIBlockBattleResults Results(int _oldRank, int _oldRP, int _rank, int _rp, List<bool> _ended)
        {
            // The player is the winner with 25 gold; each end of the block appends its bool to
            // _ended, and one container Update lays the block out before the test reads it.
            UIBlockBattleResults block = new UIBlockBattleResults(m_container, r => _ended.Add(r));
            block.CreateResultsUI(new MatchDataObject { winnerId = Skeleton.Settings.playerId, battleGoldGain = 25, playerOldRank = _oldRank, playerOldRP = _oldRP, playerRank = _rank, playerRP = _rp });
            m_container.Update();
            return block;
        }

        [Fact]
        public void ResultsCountTheGoldThenFillTheBarThroughARankUpAndEndOnce()
        {
            List<bool> ended = new List<bool>();
            // From rank 1 at 40 RP to rank 2 at 20 RP: 10 to finish rank 1's 50, plus 20, so RP
            // counts from 0 up to +30 with each value shown for at least one frame.
            UIBlockBattleResults block = Results(1, 40, 2, 20, ended);
            // Before the rank-up the shield shows rank 2 with the text 2, and no Rating row
            // appears.
            Assert.Equal("rank_shield_2", All(block).OfType<UICRankShieldIcon>().Single().m_frame.name);
            Assert.Equal("2", Texts(block).Last());
            Assert.DoesNotContain("Rating:", Texts(block));

            // Gold and RP texts each frame; the bar and the icon are replaced on the rank-up.
            List<string> gold = new List<string>(), rp = new List<string>();
            UICRankProgressBar firstBar = All(block).OfType<UICRankProgressBar>().Single();
            for (int i = 0; i < 80; i++)
            {
                // A tap while the bar fills does not end the screen before its rank-up.
                if (rp.Count > 0 && rp[rp.Count - 1] == "+3")
                {
                    block.ContinueFlow();
                }
                Frames(1);
                gold.Add(Texts(block)[0]);
                rp.Add(Texts(block)[1]);
            }
            // Gold still reads 0 on the eighth frame, shows several values while counting, and
            // reaches +25 on the frame just before RP leaves 0.
            Assert.Equal("0", gold[7]);
            Assert.Equal("+25", gold[rp.FindIndex(t => t != "0") - 1]);
            Assert.True(gold.Distinct().Count() > 3);
            Assert.Equal(Enumerable.Range(0, 31).Select(i => i == 0 ? "0" : "+" + i), rp.Distinct());
            // After the rank-up the bar is a new object holding 20, and the shield moves to rank 3
            // with the text MAX.
            UICRankProgressBar bar = All(block).OfType<UICRankProgressBar>().Single();
            Assert.NotSame(firstBar, bar);
            Assert.Equal(20, bar.m_value);
            UICRankShieldIcon shield = All(block).OfType<UICRankShieldIcon>().Single();
            Assert.Equal("rank_shield_3", shield.m_frame.name);
            Assert.Equal("MAX", Texts(shield).Single());

            // After 80 frames the block has not ended by itself; the first ContinueFlow ends it
            // with true and a second adds nothing.
            Assert.Empty(ended);
            block.ContinueFlow();
            block.ContinueFlow();
            Assert.Equal(new[] { true }, ended);
        }

        [Fact]
        public void ResultsContinueFlowSkipsTheIntroThenTheGoldCount()
        {
            // Rank 1 from 10 to 30 RP with no rank-up. The first ContinueFlow sets every
            // component's scale to 1 at once, and one frame later the gold is counting but not yet
            // at +25. The second call jumps gold to +25 while RP still reads 0, and RP moves
            // within three frames.
            UIBlockBattleResults block = Results(1, 10, 1, 30, new List<bool>());
            block.ContinueFlow();
            Assert.All(All(block), c => Assert.Equal(1f, c.m_TC.transform.localScale.x));
            Frames(1);
            Assert.NotEqual("0", Texts(block)[0]);
            Assert.NotEqual("+25", Texts(block)[0]);

            block.ContinueFlow();
            Assert.Equal("+25", Texts(block)[0]);
            Assert.Equal("0", Texts(block)[1]);
            Frames(3);
            Assert.NotEqual("0", Texts(block)[1]);
        }

        [Fact]
        public void ResultsOfATopRankPlayerShowTheRatingRowsAndEndByThemselvesUnderAutoplay()
        {
            GameManager.m_autoplayEnabled = true;
            List<bool> ended = new List<bool>();
            // Rank 3 at 50 down to rank 3 at 40 is a change of -10. Rating and position rows
            // appear twice each, and the deb_gacha_1 sprite shows with no shield. Under autoplay
            // the block ends by itself within 40 frames, passing false once.
            UIBlockBattleResults block = Results(3, 50, 3, 40, ended);
            Assert.Equal(2, Texts(block).Count(t => t == "Rating:"));
            Assert.Equal(2, Texts(block).Count(t => t == "Position:"));
            Assert.Empty(All(block).OfType<UICRankShieldIcon>());
            Assert.Contains(All(block).OfType<UICSpriteFitted>(), s => s.m_frame.name == "deb_gacha_1");

            Frames(40);
            Assert.Equal("-10", Texts(block)[1]);
            Assert.Equal(40, All(block).OfType<UICRankProgressBar>().Single().m_value);
            Assert.Equal(new[] { false }, ended);
        }

        [Fact]
        public void RPChangeCountsTheBarsBetweenTheRanks()
        {
            // Up from rank 1 at 40 to rank 3 at 5: 10 left in rank 1 (50 - 40), all 60 of rank 2,
            // then 5, so +75. Down from rank 3 at 5 to rank 2 at 50: the 5 into rank 3 plus the 10
            // above 50 in rank 2's 60, so -15.
            Assert.Equal(10 + 60 + 5, GameManager.CalculateRPChange(1, 40, 3, 5));
            Assert.Equal(-(5 + 60 - 50), GameManager.CalculateRPChange(3, 5, 2, 50));
        }

        private static void AddUnits()
        {
            // Registers the names the loot-box rewards refer to: the knights group with its knight
            // unit, the knight's two skins and the hero portrait.
            UnitDatabase.AddUnitGroupData(new UnitGroupData { name = "knights", unitName = "knight" });
            UnitDatabase.AddUnitData(new UnitDataObject { name = "knight", defaultSkinId = "knight_default", skinIds = new List<string> { "knight_default", "knight_gold" } });
            UnitDatabase.AddSkinDatas(new List<SkinDataObject> { new SkinDataObject { skinID = "knight_default", uiAssetName = "knight_icon" }, new SkinDataObject { skinID = "knight_gold", uiAssetName = "knight_gold_icon" } });
            UnitDatabase.AddPortraitDatas(new List<PortraitDataObject> { new PortraitDataObject { portraitId = "hero", uiAssetName = "hero_icon" } });
        }

        private static PlayerInventoryItem Item(string _name, string _category, int _amount)
        {
            // Reward items are silver, so their cards read SILVER.
            return new PlayerInventoryItem { name = _name, category = _category, rarity = "silver", amount = _amount };
        }

        private static ItemConversionInfo Duplicate(string _item, string _type, int _coins)
        {
            // Duplicates are gold and carry the coins they turn into.
            return new ItemConversionInfo { item = _item, itemType = _type, rarity = "gold", convertedAmount = _coins };
        }

        [Fact]
        public void TheLootBoxShowsGoldThenDuplicatesThenItemsFromTheEnd()
        {
            AddUnits();
            // Coins 100 less the duplicates' 20 + 15 leaves the +65 on the gold card. The cards
            // are gold, the two duplicates, two cosmetics, desert, and knights twice for amount 2,
            // while none with amount 0 gets no card: 8 in all, the starting count.
            PlayerResources rewards = new PlayerResources { coins = 100 };
            rewards.items = new[] { Item("knights", "unit", 2), Item("desert", "battleslide", 1), Item("none", "unit", 0) };
            rewards.cosmetics = new[] { Item("knight_gold", "skin", 3), Item("hero", "portrait", 1) };
            List<ItemConversionInfo> duplicates = new List<ItemConversionInfo> { Duplicate("knights", "unit", 20), Duplicate("desert", "battleslide", 15) };
            int ended = 0;
            UIBlockOpenGacha block = new UIBlockOpenGacha(m_container, rewards, duplicates, () => ended++);
            m_container.Update();
            UICCountText count = All(block).OfType<UICCountText>().Single();
            Assert.Equal("8", count.m_countText.m_tmc.m_textMesh.text);

            List<string> seen = new List<string>(), counts = new List<string>();
            for (int i = 0; i < 8; i++)
            {
                block.ContinueFlow();
                Frames(70);
                UICGachaRewardBase card = All(block).OfType<UICGachaRewardBase>().Single();
                seen.Add(card.GetType().Name.Replace("UICGachaReward", "") + " " + string.Join(" ", Texts(card)));
                counts.Add(count.m_countText.m_tmc.m_textMesh.text);
            }
            // Duplicates are shown from the end of their list, then cosmetics and items likewise,
            // so the portrait precedes the skin and desert precedes knights; the skin's amount 3
            // still gives a single card.
            Assert.Equal(new[]
            {
                "Resources GOLD +65",
                "Duplicate BATTLESLIDE desert GOLD Duplicate +15",
                "Duplicate UNIT knights GOLD Duplicate +20",
                "Portrait PORTRAIT SILVER",
                "Skin SKIN knight_gold SILVER",
                "Slide BATTLESLIDE desert SILVER",
                "Unit UNIT knights SILVER",
                "Unit UNIT knights SILVER"
            }, seen);
            // Each card lowers the count by one down to 0, after which the box plays Open_empty;
            // the next two ContinueFlow calls end the block once.
            Assert.Equal(new[] { "7", "6", "5", "4", "3", "2", "1", "0" }, counts);
            Assert.Equal("Open_empty", All(block).OfType<UISpine>().Single().m_animation);

            block.ContinueFlow();
            block.ContinueFlow();
            Assert.Equal(1, ended);
        }

        [Fact]
        public void LootBoxContinueFlowFinishesARevealOrADuplicatesTweensAtOnce()
        {
            AddUnits();
            // 65 coins less the duplicates' 35 leaves +30 on the gold card.
            PlayerResources rewards = new PlayerResources { coins = 65 };
            List<ItemConversionInfo> duplicates = new List<ItemConversionInfo> { Duplicate("knights", "unit", 20), Duplicate("desert", "battleslide", 15) };
            UIBlockOpenGacha block = new UIBlockOpenGacha(m_container, rewards, duplicates, () => { });
            m_container.Update();

            // Flying in: snapped to its place with its texts.
            block.ContinueFlow();
            Frames(1);
            block.ContinueFlow();
            UICGachaRewardBase card = All(block).OfType<UICGachaRewardBase>().Single();
            Assert.Equal(Vector3.one, card.m_TC.transform.localScale);
            Assert.Equal(new[] { "GOLD", "+30" }, Texts(card));

            // In and badged: its tweens end and the pile shows its amount.
            block.ContinueFlow();
            Frames(20);
            card = All(block).OfType<UICGachaRewardBase>().Single();
            // After 20 frames the desert duplicate is in but shows no +15 yet.
            Assert.DoesNotContain("+15", Texts(card));
            block.ContinueFlow();
            Assert.Single(Texts(card), "+15");
            // Its card sprite ends at 0 across, and the resource_gold_pile_2 sprite is present.
            Assert.Equal(0f, card.m_sprite.m_TC.transform.localScale.x);
            Assert.Contains(All(card).OfType<UICSpriteFitted>(), s => s.m_frame.name == "resource_gold_pile_2");

            // A duplicate still flying in goes straight to its pile.
            block.ContinueFlow();
            // Two calls with no frame between: the first moves on to the knights duplicate and the
            // second finishes it.
            block.ContinueFlow();
            card = All(block).OfType<UICGachaRewardBase>().Single();
            Assert.Single(Texts(card), "+20");
            Assert.Contains(All(card).OfType<UICSpriteFitted>(), s => s.m_frame.name == "resource_gold_pile_2");
        }

        private UIBlockFields Fields(string _current)
        {
            // Five slides, of which the player owns desert, snow and pineforest; _current names
            // the one selected at the start.
            List<BackgroundSlideData.SlideData> slides = new[] { "desert", "snow", "gloomy", "pineforest", "lava" }.Select(n => new BackgroundSlideData.SlideData { m_name = n }).ToList();
            BattleSlides.PlayerData player = new BattleSlides.PlayerData();
            player.resources.items = new[] { Item("desert", "battleslide", 1), Item("snow", "battleslide", 1), Item("pineforest", "battleslide", 1) };
            UIBlockFields block = new UIBlockFields(m_container, slides, new PlayerInventoryData { m_playerData = player }, _current);
            m_container.Update();
            return block;
        }

        private static void Tap(Vector3 _screen)
        {
            // frameCount is raised before the tap, so UIManager sees the tap in its own frame and
            // may act on it.
            Time.frameCount++;
            Input.Tap(_screen);
            UIManager.Update();
        }

        private static Vector3 OnScreen(UICSlide _card)
        {
            // Adds half the screen size, (540, 960), to the card's transform position to get the
            // point to tap, so a card at (0, 0) is tapped at (540, 960).
            return _card.m_TC.transform.position + new Vector3(Screen.width, Screen.height, 0f) / 2f;
        }

        [Fact]
        public void FieldsStandInRowsOfThreeAndATapSelectsOnlyThatCard()
        {
            UIBlockFields block = Fields("snow");
            // Five cards make a row of three then a row of two; ownership follows the player's
            // items, and only snow starts selected.
            Assert.Equal(new[] { 3, 2 }, block.UIAnchor.m_children.Select(row => row.m_children.Count));
            List<UICSlide> cards = All(block).OfType<UICSlide>().ToList();
            Assert.Equal(new[] { true, true, false, true, false }, cards.Select(c => c.m_owned));
            Assert.Equal(new[] { false, true, false, false, false }, cards.Select(c => c.m_selected));

            // 0.45 of the card's width right of its centre still lands on pineforest, so it is
            // selected and snow no longer is.
            Tap(OnScreen(cards[3]) + new Vector3(cards[3].m_actualWidth * 0.45f, 0f, 0f));
            Assert.Equal(new[] { false, false, false, true, false }, cards.Select(c => c.m_selected));
        }

        [Fact]
        public void ALockedCardAMissOrAnOldTapSelectsNothing()
        {
            UIBlockFields block = Fields("desert");
            List<UICSlide> cards = All(block).OfType<UICSlide>().ToList();
            // Three taps that select nothing: gloomy is not owned, 0.55 of a width right of snow's
            // centre misses it, and a tap made without advancing the frame is old once Frames(1)
            // raises frameCount. Desert stays the only selection.
            Tap(OnScreen(cards[2]));
            Tap(OnScreen(cards[1]) + new Vector3(cards[1].m_actualWidth * 0.55f, 0f, 0f));
            Input.Tap(OnScreen(cards[1]));
            Frames(1);
            Assert.Equal(new[] { true, false, false, false, false }, cards.Select(c => c.m_selected));

            // The same tap seen in its frame selects.
            Tap(OnScreen(cards[1]));
            Assert.True(cards[1].m_selected);
        }
    }
}
