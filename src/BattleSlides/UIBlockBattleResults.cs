/*
 * Builds and plays the post-match summary: a gold row and an RP row, an RP bar toward the next
 * rank with that rank's icon, and, when the old rank is already MaxRank, rating and position rows
 * for both players. The stages chain through callbacks: the end of the progress canvas's scale-in
 * starts the gold count, and the end of the gold tween starts the RP stage. During the RP stage
 * the rank bar reports each value change to UpdateRpText and each fill to RankUp. Step copies the
 * gold tween's value into the text each frame. ContinueFlow reads m_progressBarTweenIn,
 * m_goldTween and m_rpIncreaseRunning to decide which stage to skip or whether to end.
 */
using Skeleton;
using UnityEngine;
using System;

namespace BattleSlides
{
    /// <summary>
    /// Post-match summary shown in stages: the blocks scale in, then gold counts up, then the RP
    /// bar fills. ContinueFlow skips the intro or the gold count, waits while the RP stage runs,
    /// and once nothing is running it fires the end listener.
    /// </summary>
    public class UIBlockBattleResults : Skeleton.UIBlock
    {
        private MatchDataObject m_battleResultData;
        private UIHorizontalList m_rpRewardList;
        private UIHorizontalList m_goldRewardList;

        private UICanvas m_progressCanvas;
        private UIHorizontalList m_progressBarCanvas;
        private UICanvas m_progressBarParent;
        private UICanvas m_rankIconCanvas;
        private UICTextFitted m_rpGainText;
        private UICTextFitted m_goldGainText;
        private UICRankProgressBar m_rankProgress;
        private TweenC m_progressBarTweenIn;

        /// <summary>
        /// RP change for the match as GameManager.CalculateRPChange derives it from old and new
        /// rank and RP; the RP stage is over when the shown gain equals it. Negative values are
        /// handled: the text drops the plus sign and the reduction sound plays.
        /// </summary>
        private int m_rpPointReward;
        /// <summary>
        /// Baseline the shown gain is measured from: the old RP at first, then rebased by RankUp so
        /// the gain keeps counting on a fresh bar.
        /// </summary>
        private int m_playerStartRp;
        /// <summary>
        /// Set by RankUp and passed to the end listener.
        /// </summary>
        private bool m_rankUp = false;
        /// <summary>
        /// While true, ContinueFlow will not end the block; written by StartRPIncrease,
        /// UpdateRpText and RankUp.
        /// </summary>
        private bool m_rpIncreaseRunning = false;

        /// <summary>
        /// Timings in seconds for the staged scale-ins and for the pause before the bar starts
        /// moving.
        /// </summary>
        private float m_bgTweenInDuration = 0.125f;
        private float m_tweenInDurationRpCanvas = 0.15f;
        private float m_tweenInDurationProgressBar = 0.15f;
        private float m_progressAnimationDelay = 0.1f;

        /// <summary>
        /// Non-null only while the gold count runs; Step samples it each frame and ContinueFlow
        /// uses it to recognise the gold stage.
        /// </summary>
        private TweenC m_goldTween;
        /// <summary>
        /// Last gold value written to the label; it starts at 0 to match the initial "0" text, so
        /// the label is only rewritten on a real change.
        /// </summary>
        private int m_currentGoldGainTextValue = 0;

        /// <summary>
        /// Invoked when the bar starts increasing, after the RP-stage timer fires.
        /// </summary>
        public System.Action m_startProgressListener;
        /// <summary>
        /// Receives the rank-up flag; this class nulls it after each call, so the block ends at
        /// most once.
        /// </summary>
        public System.Action<bool> m_endListener;

        /// <summary>
        /// Last shown RP gain, compared with each new gain to pick the gain or reduction sound.
        /// </summary>
        private int currentRpValue = 0;

        public UIBlockBattleResults(IContainer _container, System.Action<bool> _endListener) : base(_container, null, "BlockBase")
        {
            m_endListener = _endListener;
            SetMargins();
        }

        /// <summary>
        /// Stores the match data that every later stage reads, then builds the whole UI and starts
        /// the intro tweens.
        /// </summary>
        public void CreateResultsUI(MatchDataObject _results)
        {
            m_battleResultData = _results;
            CreateRPProgressUI();
        }     

        private void CreateRPProgressUI()
        {
            m_playerStartRp = m_battleResultData.playerOldRP;
            // The gain is counted from the old RP, and the reward comes from the old and new rank
            // and RP together.
            m_rpPointReward = GameManager.CalculateRPChange(m_battleResultData.playerOldRank, m_battleResultData.playerOldRP, m_battleResultData.playerRank, m_battleResultData.playerRP);

            UIFixedHeightVList verticalList = new UIFixedHeightVList(UIAnchor, 0, "Fixed height VList");
            verticalList.SetWidth(1.0f, RelativeTo.ParentWidth);
            verticalList.SetMargins(0.0f, 0.0f, 0.0f, 0.9f, RelativeTo.Siblings);
            verticalList.SetSpacing(UIManager.DefaultSpacing, RelativeTo.ScreenShortest);
            verticalList.RemoveDrawHandler();

            // Reward row: gold aligned left (0), RP aligned right (1).
            UIHorizontalList rewardList = new UIHorizontalList(verticalList, string.Empty);
            rewardList.SetHeight(0.08f, RelativeTo.ScreenShortest);
            rewardList.SetSpacing(0.04f, RelativeTo.ScreenShortest);
            rewardList.RemoveDrawHandler();

            {
                m_goldRewardList = new UIHorizontalList(rewardList, string.Empty);
                m_goldRewardList.SetHeight(1.0f, RelativeTo.ParentHeight);
                m_goldRewardList.SetSpacing(0.2f, RelativeTo.OwnHeight);
                m_goldRewardList.SetHorizontalAlign(0f);
                m_goldRewardList.RemoveDrawHandler();

                UICanvas goldIconCancas = new UICanvas(m_goldRewardList, false, string.Empty);
                goldIconCancas.SetWidth(2f, RelativeTo.ParentHeight);
                goldIconCancas.RemoveDrawHandler();

                UICSpriteFitted goldIcon = new UICSpriteFitted(goldIconCancas, SpriteS.GetFrame("deb_gold_big"), null);
                goldIcon.SetHorizontalAlign(1f);

                UICanvas goldGainTextCanvas = new UICanvas(m_goldRewardList, false, string.Empty);
                goldGainTextCanvas.SetWidth(2f, RelativeTo.ParentHeight);
                goldGainTextCanvas.RemoveDrawHandler();
                // The gold label is capped at the size of the winning RP font, so both numbers
                // share one maximum size.
                m_goldGainText = new UICTextFitted(goldGainTextCanvas, "0", BSUIConfig.GetGoldFontData());
                m_goldGainText.SetMinMaxFontSize(0f, BSUIConfig.GetRPChangeFontData(true).m_size);
                m_goldGainText.SetTextAlign(Align.Left);
            }

            {
                m_rpRewardList = new UIHorizontalList(rewardList, string.Empty);
                m_rpRewardList.SetHeight(1.0f, RelativeTo.ParentHeight);
                m_rpRewardList.SetSpacing(0.2f, RelativeTo.OwnHeight);
                m_rpRewardList.SetHorizontalAlign(1f);
                m_rpRewardList.RemoveDrawHandler();

                UICanvas rpIconCancas = new UICanvas(m_rpRewardList, false, string.Empty);
                rpIconCancas.SetWidth(2f, RelativeTo.ParentHeight);
                rpIconCancas.RemoveDrawHandler();

                UICSpriteFitted rpIcon = new UICSpriteFitted(rpIconCancas, SpriteS.GetFrame("deb_rp_coin_big"), null);
                rpIcon.SetHorizontalAlign(1f);

                UICanvas rpTextCanvas = new UICanvas(m_rpRewardList, false, string.Empty);
                rpTextCanvas.SetWidth(2f, RelativeTo.ParentHeight);
                rpTextCanvas.RemoveDrawHandler();

                // Win is decided by comparing the winner id with the local player id; it selects
                // the font data of the RP label.
                bool hasWon = m_battleResultData.winnerId == Skeleton.Settings.playerId;

                m_rpGainText = new UICTextFitted(rpTextCanvas, "0", BSUIConfig.GetRPChangeFontData(hasWon));
                m_rpGainText.SetTextAlign(Align.Left);
            }

            SoundS.PlaySingleShot("/Popup", CameraS.m_mainCamera.transform.position);

            // Takes the remaining height of the vertical list and holds the bar plus the rank
            // icon; it is the last container to scale in.
            m_progressCanvas = new UICanvas(verticalList, false, string.Empty);
            m_progressCanvas.SetHeight(1f, RelativeTo.Siblings);
            m_progressCanvas.SetMargins(0.1f, 0.1f, 0f, 0f, RelativeTo.ParentWidth);
            m_progressCanvas.RemoveDrawHandler();

            m_progressBarCanvas = new UIHorizontalList(m_progressCanvas, string.Empty);
            m_progressBarCanvas.SetWidth(0.90f, RelativeTo.ParentWidth);
            m_progressBarCanvas.SetHeight(1f, RelativeTo.ParentHeight);
            m_progressBarCanvas.RemoveDrawHandler();

            UICSpriteFitted progressBarBackground = new UICSpriteFitted(m_progressBarCanvas, SpriteS.GetFrame("deb_bar_background"));
            progressBarBackground.SetMargins(0.05f, 0.05f, 0.1f, 0.2f, RelativeTo.OwnHeight);
            progressBarBackground.SetHorizontalAlign(0);

            UIFixedWidthHList barList = new UIFixedWidthHList(progressBarBackground, 0, "Horizontal arranger");
            barList.SetHeight(1.0f, RelativeTo.ParentHeight);
            barList.RemoveDrawHandler();

            UICanvas progressIconCanvas = new UICanvas(barList, false, string.Empty);
            progressIconCanvas.SetWidth(1f, RelativeTo.OwnHeight);
            progressIconCanvas.RemoveDrawHandler();

            UICSpriteFitted progressIcon = new UICSpriteFitted(progressIconCanvas, SpriteS.GetFrame("deb_rp_coin_big"));

            // The bar starts at the old RP with the old rank's config; its callbacks drive the RP
            // label and rank-ups.
            m_progressBarParent = new UICanvas(barList, false, string.Empty);
            m_progressBarParent.SetWidth(1f, RelativeTo.Siblings);
            m_progressBarParent.RemoveDrawHandler();
            m_rankProgress = new UICRankProgressBar(m_progressBarParent, m_battleResultData.playerOldRP, GameManager.GetConfigForRank(m_battleResultData.playerOldRank));
            m_rankProgress.m_currentValueChanged = UpdateRpText;
            m_rankProgress.m_barFullAction = RankUp;

            // Rank icon sits at the bar's right end with a negative left margin and its own depth
            // offset, taller than the bar (1.35 of parent height).
            m_rankIconCanvas = new UICanvas(m_progressBarCanvas, false, string.Empty);
            m_rankIconCanvas.SetWidth(0.15f, RelativeTo.ParentWidth);
            m_rankIconCanvas.SetHeight(1.35f, RelativeTo.ParentHeight);
            m_rankIconCanvas.SetMargins(-0.04f, 0.04f, 0.0f, 0.0f, RelativeTo.ParentWidth);
            m_rankIconCanvas.SetDepthOffset(-10f);
            m_rankIconCanvas.SetHorizontalAlign(1f);
            m_rankIconCanvas.RemoveDrawHandler();

            // Shows the rank the bar leads to, one above the old rank; above MaxRank,
            // CreateRankIcon falls back to a plain sprite.
            CreateRankIcon(m_battleResultData.playerOldRank + 1);

            // Rating and position rows appear only when the player started at MaxRank.
            if (m_battleResultData.playerOldRank == GameManager.MaxRank())
            {
                CreateMmrProgressUI(verticalList);
            }

            // Layout is computed before the scales are zeroed, so the tweens animate components
            // that are already placed.
            UpdateChildren();

            // All three containers start at scale zero. The reward rows are tweened with 0.125 as
            // their last timing value and the progress canvas with 0.125 + 0.15 = 0.275, so its
            // pop-in follows theirs.
            TransformS.SetScale(m_rpRewardList.m_TC, Vector3.zero);
            TransformS.SetScale(m_goldRewardList.m_TC, Vector3.zero);
            TransformS.SetScale(m_progressCanvas.m_TC, Vector3.zero);

            TweenS.AddTransformTween(m_rpRewardList.m_TC, TweenedProperty.Scale, TweenStyle.ElasticOut, Vector3.zero, Vector3.one, m_tweenInDurationRpCanvas, m_bgTweenInDuration, true);
            TweenS.AddTransformTween(m_goldRewardList.m_TC, TweenedProperty.Scale, TweenStyle.ElasticOut, Vector3.zero, Vector3.one, m_tweenInDurationRpCanvas, m_bgTweenInDuration, true);
            

            m_progressBarTweenIn = TweenS.AddTransformTween(m_progressCanvas.m_TC, TweenedProperty.Scale, TweenStyle.ElasticOut, Vector3.zero, Vector3.one, m_tweenInDurationProgressBar, m_bgTweenInDuration + m_tweenInDurationRpCanvas, true);

            // Nulling m_progressBarTweenIn is how ContinueFlow knows the intro is over; the gold
            // count then starts.
            TweenS.AddTweenEndEventListener(m_progressBarTweenIn, (TweenC _tweenComponent) =>
            {
                m_progressBarTweenIn = null;
                StartGoldIncrease();
            });

            TweenS.AddTweenStartEventListener(m_progressBarTweenIn, (TweenC _tweenComponent) =>
            {
                SoundS.PlaySingleShot("/MatchEnd_ProgressBarAppear", CameraS.m_mainCamera.transform.position);
            });
        }

        /// <summary>
        /// Picks the icon for _rank: a numbered shield below MaxRank, a shield labelled MAX at
        /// MaxRank, and the deb_gacha_1 sprite above it. Example, if MaxRank() returns 10: rank 4
        /// shows 4, rank 10 shows MAX, rank 11 shows the sprite.
        /// </summary>
        private void CreateRankIcon(int _rank)
        {
            if (_rank <= GameManager.MaxRank())
            {
                UICRankShieldIcon rankShield = new UICRankShieldIcon(m_rankIconCanvas, _rank, "rank_shield_");
                string text;

                if (_rank < GameManager.MaxRank())
                {
                    text = _rank.ToString();
                }
                else
                {
                    text = Translation.__("MAX");
                }

                UICTextFitted rankText = new UICTextFitted(rankShield.m_rankTextCanvas, text, BSUIConfig.GetBannerRankFontData(_rank));
            }
            else
            {
                UICSpriteFitted rankSprite = new UICSpriteFitted(m_rankIconCanvas, SpriteS.GetFrame("deb_gacha_1"));
                rankSprite.SetMargins(0.0f, 0.0f, 0.1f, 0.15f, RelativeTo.OwnHeight);
                rankSprite.SetSharedMaterial(GameManager.m_sharedUIAtlasTransparentMaterial);
            }
        }

        /// <summary>
        /// Tweens a value from 0 to battleGoldGain over 0.4 s on the label's entity; the tween only
        /// holds the number, and Step copies it into the text.
        /// </summary>
        private void StartGoldIncrease()
        {        
            m_goldTween = TweenS.AddTween(m_goldGainText.m_entity, TweenStyle.Linear, 0, m_battleResultData.battleGoldGain, 0.4f);

            // On completion the label is set to the exact total and the RP stage starts.
            TweenS.AddTweenEndEventListener(m_goldTween, (TweenC _c) =>
            {
                EndGoldIncrease();
                StartRPIncrease();
            });
        }

        /// <summary>
        /// Shared by the natural end and by ContinueFlow's skip: it stops the count, clears
        /// m_goldTween so Step stops sampling it, and writes the final total.
        /// </summary>
        private void EndGoldIncrease()
        {
            TweenS.RemoveAllTweensFromEntity(m_goldGainText.m_entity);
            m_goldTween = null;

            UpdateGoldGainText(m_battleResultData.battleGoldGain);           
        }

        /// <summary>
        /// With a zero reward the running flag stays false, so the next ContinueFlow ends the block
        /// even while the timer below is still pending.
        /// </summary>
        private void StartRPIncrease()
        {
            // The RP stage runs until the shown gain reaches the reward.
            m_rpIncreaseRunning = m_rpPointReward != 0;
            TimerS.AddComponent(m_progressCanvas.m_entity, string.Empty, m_progressAnimationDelay, 0f, false, (TimerC _c) =>
            {
                // The timer removes itself, so the whole reward is pushed into the bar once, after
                // m_progressAnimationDelay (0.1 s).
                TimerS.RemoveComponent(_c);

                m_rankProgress.Increase(m_rpPointReward);

                if (m_startProgressListener != null)
                {
                    m_startProgressListener();
                }
            });
        }

        /// <summary>
        /// Call this on input. Each call either finishes the intro or the gold count at once or,
        /// once all stages are done, ends the block; during the RP stage it does nothing.
        /// </summary>
        public void ContinueFlow()
        {
            // Intro still running: remove its tweens, snap all three containers to full scale and
            // go straight to the gold count.
            if (m_progressBarTweenIn != null)
            {
                TweenS.RemoveAllTweensFromEntity(m_rpRewardList.m_entity);
                TweenS.RemoveAllTweensFromEntity(m_goldRewardList.m_entity);
                TweenS.RemoveAllTweensFromEntity(m_progressCanvas.m_entity);

                m_progressBarTweenIn = null;

                TransformS.SetScale(m_rpRewardList.m_TC, Vector3.one);
                TransformS.SetScale(m_progressCanvas.m_TC, Vector3.one);
                TransformS.SetScale(m_goldRewardList.m_TC, Vector3.one);

                StartGoldIncrease();
            }
            else if(m_goldTween != null)
            {
                // Gold count running: jump to the final total and start the RP stage.
                EndGoldIncrease();
                StartRPIncrease();
            }
            else if (m_endListener != null && !m_rpIncreaseRunning)
            {
                // Nothing left to skip and the bar has stopped: fire the end listener with the
                // rank-up flag, then drop it so it cannot fire twice.
                m_endListener(m_rankUp);
                m_endListener = null;
            }
        }

        /// <summary>
        /// Rewrites only on a changed value, and positive values get a plus sign: 25 shows +25, 0
        /// shows 0, -5 shows -5. Each change pops the label from 1.1 to 1 scale and plays a tick
        /// sound. A gold gain of 0 never rewrites, since the cached value starts at 0.
        /// </summary>
        private void UpdateGoldGainText(int _value)
        {
            if (_value != m_currentGoldGainTextValue)
            {
                m_currentGoldGainTextValue = _value;
                m_goldGainText.SetText(m_currentGoldGainTextValue > 0 ? "+" + m_currentGoldGainTextValue : m_currentGoldGainTextValue.ToString());
                TweenS.AddTransformTween(m_goldGainText.m_TC, TweenedProperty.Scale, TweenStyle.ExpoOut, Vector3.one * 1.1f, Vector3.one, 0.05f, 0f, true);
                SoundS.PlaySingleShot("/MatchEnd_GoldGain", CameraS.m_mainCamera.transform.position);
            }            
        }      

        /// <summary>
        /// While the gold tween exists, its x component is truncated to int each frame, so 12.8
        /// shows as +12.
        /// </summary>
        public override void Step()
        {
            if (m_goldTween != null)
            {
                UpdateGoldGainText((int)m_goldTween.currentValue.x);
            }

            base.Step();
        }

        /// <summary>
        /// Adds a row of two equal-width columns, player then opponent, each showing old and new
        /// rating and position.
        /// </summary>
        private void CreateMmrProgressUI(UIComponent _parent)
        {
            UIFixedWidthHList barList = new UIFixedWidthHList(_parent, 0, "Horizontal arranger");
            barList.SetHeight(0.04f, RelativeTo.ScreenShortest);
            barList.SetWidth(0.85f, RelativeTo.ParentWidth);
            barList.SetSpacing(0.02f, RelativeTo.ParentWidth);
            barList.RemoveDrawHandler();

            UICanvas player1Canvas = new UICanvas(barList, false, string.Empty);
            player1Canvas.SetWidth(1f, RelativeTo.Siblings);
            player1Canvas.RemoveDrawHandler();
            CreatePlayerResults(player1Canvas, m_battleResultData.newPlayerRating, m_battleResultData.playerPos, m_battleResultData.playerRating, m_battleResultData.playerOldPos);

            UICanvas player2Canvas = new UICanvas(barList, false, string.Empty);
            player2Canvas.SetWidth(1f, RelativeTo.Siblings);
            player2Canvas.RemoveDrawHandler();
            CreatePlayerResults(player2Canvas, m_battleResultData.newOpponentRating, m_battleResultData.opponentPos, m_battleResultData.opponentRating, m_battleResultData.opponentOldPos);

            UpdateChildren();
        }

        /// <summary>
        /// Builds two text rows, Rating and Position, each made of a label, the old value with an
        /// arrow, and the new value.
        /// </summary>
        private void CreatePlayerResults(UIComponent _parent, int _mmr, int _position, int _oldMmr, int _oldPosition)
        {
            UIVerticalList uiVerticalList = new UIVerticalList(_parent, string.Empty);
            uiVerticalList.SetWidth(1f, RelativeTo.ParentWidth);
            uiVerticalList.SetSpacing(0f, RelativeTo.ParentWidth);
            uiVerticalList.RemoveDrawHandler();

            UIFixedWidthHList mmrPositions = new UIFixedWidthHList(uiVerticalList, 0, "Horizontal arranger");
            mmrPositions.SetHeight(0.035f, RelativeTo.ScreenShortest);
            mmrPositions.RemoveDrawHandler();

            UICTextFitted uicTextFitted = new UICTextFitted(mmrPositions, "Rating:", BSUIConfig.GetBannerNameFontData());
            uicTextFitted.SetWidth(1f, RelativeTo.Siblings);
            uicTextFitted.SetTextAlign(Align.Right);

            uicTextFitted = new UICTextFitted(mmrPositions, _oldMmr.ToString() + " ->", BSUIConfig.GetBannerNameFontData());
            uicTextFitted.SetWidth(1f, RelativeTo.Siblings);
            uicTextFitted.SetTextAlign(Align.Right);

            // An unchanged rating uses the plain name font; otherwise the RP-change font, with a
            // rise styled like a win.
            FontData ratingFontData = _mmr == _oldMmr ? BSUIConfig.GetBannerNameFontData() : BSUIConfig.GetRPChangeFontData(_mmr > _oldMmr);

            uicTextFitted = new UICTextFitted(mmrPositions, " " + _mmr.ToString(), ratingFontData);
            uicTextFitted.SetWidth(1f, RelativeTo.Siblings);
            uicTextFitted.SetTextAlign(Align.Left);

            mmrPositions = new UIFixedWidthHList(uiVerticalList, 0, "Horizontal arranger");
            mmrPositions.SetHeight(0.035f, RelativeTo.ScreenShortest);
            mmrPositions.RemoveDrawHandler();

            uicTextFitted = new UICTextFitted(mmrPositions, "Position:", BSUIConfig.GetBannerNameFontData());
            uicTextFitted.SetWidth(1f, RelativeTo.Siblings);
            uicTextFitted.SetTextAlign(Align.Right);

            uicTextFitted = new UICTextFitted(mmrPositions, _oldPosition.ToString() + " ->", BSUIConfig.GetBannerNameFontData());
            uicTextFitted.SetWidth(1f, RelativeTo.Siblings);
            uicTextFitted.SetTextAlign(Align.Right);

            // For positions a smaller number counts as better: going from 5 to 3 gets the winning
            // style, 3 to 5 the losing one.
            FontData ratingChangeFont = _position == _oldPosition ? BSUIConfig.GetBannerNameFontData() : BSUIConfig.GetRPChangeFontData(_position < _oldPosition);

            uicTextFitted = new UICTextFitted(mmrPositions, " " + _position.ToString(), ratingChangeFont);
            uicTextFitted.SetWidth(1f, RelativeTo.Siblings);
            uicTextFitted.SetTextAlign(Align.Left);
        }

        /// <summary>
        /// Called by the bar on each value change. The shown gain is the bar value minus
        /// m_playerStartRp, and the RP stage counts as running until that gain equals
        /// m_rpPointReward. Example: with start 40 and reward 15, a bar value of 52 shows +12 and
        /// keeps running, and 55 shows +15 and stops it.
        /// </summary>
        private void UpdateRpText(int _newValue)
        {
            int rpGain = _newValue - m_playerStartRp;
            m_rpIncreaseRunning = rpGain != m_rpPointReward;

            // Under autoplay the block ends itself once the gain reaches the reward, without
            // waiting for ContinueFlow.
            if(GameManager.GetAutoplayEnabled())
            {
                if(rpGain == m_rpPointReward)
                {
                    if (m_endListener != null)
                    {
                        m_endListener(m_rankUp);
                        m_endListener = null;
                    }
                }
            }

            string text = rpGain > 0 ? "+" + rpGain : rpGain.ToString();
            m_rpGainText.SetText(text);
            TweenS.AddTransformTween(m_rpGainText.m_TC, TweenedProperty.Scale, TweenStyle.ExpoOut, Vector3.one * 1.1f, Vector3.one, 0.05f, 0f, true);

            // The sound follows the direction from the last shown gain: up plays the gain sound,
            // down the reduction sound, and no change plays nothing.
            if (currentRpValue != rpGain)
            {
                if (currentRpValue < rpGain)
                {
                    SoundS.PlaySingleShot("/MatchEnd_RPGain", CameraS.m_mainCamera.transform.position);
                }
                else if (currentRpValue > rpGain)
                {
                    SoundS.PlaySingleShot("/MatchEnd_Reduction", CameraS.m_mainCamera.transform.position);
                }

                currentRpValue = rpGain;
            }
        }

        /// <summary>
        /// Called when the bar fills, with the leftover amount. Rebasing m_playerStartRp to
        /// _overflow - m_rpPointReward keeps the shown gain continuous on the fresh bar, so it ends
        /// at the reward when the new bar reaches _overflow. Example: reward 30 and overflow 20
        /// give a base of -10, so the new bar at 5 shows +15 and at 20 shows +30.
        /// </summary>
        private void RankUp(int _overflow)
        {
            m_playerStartRp = _overflow - m_rpPointReward;

            m_rankUp = true;
            // At MaxRank no new bar takes the overflow, so the RP stage ends here.
            m_rpIncreaseRunning = m_battleResultData.playerRank < GameManager.MaxRank();

            if (m_rankIconCanvas != null)
            {
                // The icon switches to the rank after playerRank; above MaxRank that is the
                // fallback sprite, and only below MaxRank does it pop in.
                m_rankIconCanvas.DestroyChildren();

                CreateRankIcon(m_battleResultData.playerRank + 1);

                if (m_battleResultData.playerRank < GameManager.MaxRank())
                {
                    TweenS.AddTransformTween(m_rankIconCanvas.m_TC, TweenedProperty.Scale, TweenStyle.ElasticOut, Vector3.one * 0.8f, Vector3.one, 0.30f, 0.0f, true);
                }
            }

            // Below MaxRank a fresh bar for playerRank replaces the old one, starting from 0 with
            // the same callbacks, so filling it calls RankUp again. The overflow is pushed in only
            // after its 0.3 s pop-in ends.
            if (m_battleResultData.playerRank < GameManager.MaxRank())
            {
                m_rankProgress.Destroy();
                m_rankProgress = new UICRankProgressBar(m_progressBarParent, 0, GameManager.GetConfigForRank(m_battleResultData.playerRank));
                m_rankProgress.m_currentValueChanged = UpdateRpText;
                m_rankProgress.m_barFullAction = RankUp;
                
                TweenC tween = TweenS.AddTransformTween(m_rankProgress.m_TC, TweenedProperty.Scale, TweenStyle.ElasticOut, Vector3.one * 0.8f, Vector3.one, 0.30f, 0.0f, true);

                TweenS.AddTweenEndEventListener(tween, (TweenC _twc) =>
                {
                    m_rankProgress.Increase(_overflow);
                });
            }

            Update();
        }
    }
}
