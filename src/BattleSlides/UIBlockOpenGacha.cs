/*
 * Opens a reward container one reward at a time. The constructor flattens the rewards into one
 * list plus a count: each unit of an item becomes its own entry, cosmetics count once, and
 * duplicate conversions become separate rewards whose converted amounts come off the gold.
 * NextReward takes the next reward in a fixed order (gold, then conversions, then items from the
 * end of the list) and flies it out of the container while the counter drops. ContinueFlow, called
 * on input, finishes a running fly-out or duplicate animation, otherwise shows the next reward,
 * and with none left fires the end listener once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Skeleton;

namespace BattleSlides
{
    public class UIBlockOpenGacha : Skeleton.UIBlock
    {
        private UICanvas m_rewardCanvas;
        private UICanvas m_gachaCanvas;
        private UICGachaRewardBase m_currentReward;
        private UICGachaRewardResources m_duplicateResources;
        private UISpine m_gacha;
        private UICCountText m_rewardCountText;
        private UICTextFitted m_categoryText;

        /// <summary>
        /// Decremented on each NextReward; once gold and conversions are used up it also indexes
        /// m_itemRewards.
        /// </summary>
        private int m_rewardsLeftInGacha;
        /// <summary>
        /// The next conversion shown is entry m_duplicatesLeftInGacha - 1, so conversions go from
        /// last to first.
        /// </summary>
        private int m_duplicatesLeftInGacha;

        private int m_coinReward;
        private int m_gemReward;
        private List<PlayerInventoryItem> m_itemRewards;
        private List<ItemConversionInfo> m_conversionInfo;
        /// <summary>
        /// Non-null while the current reward's scale-in runs; ContinueFlow uses it to skip.
        /// </summary>
        private TweenC m_rewardTweenIn;
        private TweenC m_exitTween;
        private Action m_endListener;

        private bool m_firstRewardGiven = false;

        private float m_firstRewardDelay = 0.27f;
        private float m_rewardDelay = 0.15f;
        private float m_posTweenDuration = 0.45f;
        private float m_rewardScaleTweenDuration = 0.65f;
        private float m_dissolveTweenDuration = 1.0f;

        public UIBlockOpenGacha(IContainer _container, PlayerResources _rewards, List<ItemConversionInfo> _conversionInfo, Action _endListener) : base(_container, null, "BlockGachaRewards")
        {
            m_endListener = _endListener;
            m_conversionInfo = _conversionInfo;
            m_coinReward = _rewards.coins;
            m_gemReward = _rewards.gems;
            m_itemRewards = new List<PlayerInventoryItem>();

            for (int i = 0; i < _rewards.items.Length; i++)
            {
                // An item with amount 3 is added three times, so each unit is revealed separately.
                if (_rewards.items[i].amount > 0)
                {
                    for (int j = 0; j < _rewards.items[i].amount; j++)
                    {
                        m_itemRewards.Add(_rewards.items[i]);
                    }
                }
            }

            // Converted amounts are subtracted from the gold: 100 coins with one conversion of 40
            // leaves a gold pile of 60.
            for (int i = 0; i < m_conversionInfo.Count; i++)
            {
                m_coinReward -= m_conversionInfo[i].convertedAmount;
            }

            // Cosmetics are added once each, whatever their amount.
            for (int i = 0; i < _rewards.cosmetics.Length; i++)
            {
                if (_rewards.cosmetics[i].amount > 0)
                {
                    m_itemRewards.Add(_rewards.cosmetics[i]);
                }
            }

            // Total to reveal = item entries + conversions + one gold pile if any gold is left.
            m_duplicatesLeftInGacha = m_conversionInfo.Count;
            m_rewardsLeftInGacha = m_itemRewards.Count;
            m_rewardsLeftInGacha += m_conversionInfo.Count;

            if (m_coinReward > 0)
            {
                m_rewardsLeftInGacha++;
            }

            SetMargins(0.1f, 0.1f, UIManager.DefaultMargin, UIManager.DefaultMargin * 2f, RelativeTo.ScreenShortest);

            m_rewardCanvas = new UICanvas(UIAnchor, false, string.Empty);
            m_rewardCanvas.SetWidth(0.5f, RelativeTo.ParentWidth);
            m_rewardCanvas.RemoveDrawHandler();

            UICanvas gachaDisplayCanvas = new UICanvas(UIAnchor, false, string.Empty);
            gachaDisplayCanvas.SetWidth(0.7f, RelativeTo.ParentHeight);
            gachaDisplayCanvas.SetHorizontalAlign(1.0f);
            gachaDisplayCanvas.SetMargins(0.0f, 0.0f, 0.15f, 0.15f, RelativeTo.ParentHeight);
            gachaDisplayCanvas.RemoveDrawHandler();

            m_gachaCanvas = new UICanvas(gachaDisplayCanvas, false, string.Empty);
            m_gachaCanvas.RemoveDrawHandler();
            m_gacha = new UISpine(m_gachaCanvas, "Gacha_GameObject", "Rank1", "Push_to_open", true);

            UICanvas gachaItemCount = new UICanvas(gachaDisplayCanvas, false, string.Empty);
            gachaItemCount.SetSize(0.2f, 0.2f, RelativeTo.ParentHeight);
            gachaItemCount.SetAlign(0.9f, 0.9f);
            gachaItemCount.RemoveDrawHandler();

            m_rewardCountText = new UICCountText(gachaItemCount, m_rewardsLeftInGacha, BSUIConfig.GetGachaItemCountFontData());
        }

        public void ContinueFlow()
        {
            // Scale-in still running: remove the reward's tweens, set its final scale and
            // position, and call OnRewardTweenInFinished directly. A duplicate also snaps its own
            // tweens, and when only those are still running the next branch snaps them in the same
            // way.
            if (m_rewardTweenIn != null)
            {
                TweenS.RemoveAllTweensFromEntity(m_rewardTweenIn.p_entity);
                TransformS.SetScale(m_rewardTweenIn.p_TC, Vector3.one);
                TransformS.SetPosition(m_rewardTweenIn.p_TC, Vector3.zero);

                if (m_currentReward is UICGachaRewardDuplicate)
                {
                    m_currentReward.OnRewardTweenInFinished();
                    ((UICGachaRewardDuplicate)m_currentReward).RemoveTweensAndSetToFinalPositions();
                    ((UICGachaRewardDuplicate)m_currentReward).OnRewardItemTweenEnd(true);
                }
                else
                {
                    m_currentReward.OnRewardTweenInFinished();
                }

                m_rewardTweenIn = null;
            }
            else if(m_currentReward is UICGachaRewardDuplicate && ((UICGachaRewardDuplicate)m_currentReward).m_duplicateTweensAreRunning == true)
            {
                ((UICGachaRewardDuplicate)m_currentReward).RemoveTweensAndSetToFinalPositions();
                ((UICGachaRewardDuplicate)m_currentReward).OnRewardItemTweenEnd(true);
            }
            else if (m_rewardsLeftInGacha > 0)
            {
                // The duplicate's particles are cleared before the next reward replaces it.
                if(m_currentReward is UICGachaRewardDuplicate)
                {
                    ((UICGachaRewardDuplicate)m_currentReward).DestroyParticles();
                }

                NextReward();
            }
            else
            {
                // No rewards left: the listener is dropped after its first call.
                if (m_endListener != null)
                {
                    m_endListener();
                    m_endListener = null;
                }
            }
        }

        /// <summary>
        /// Order and indexing, traced with 50 gold, one conversion and two items (count 4): the
        /// first call shows the gold (4 to 3), the second conversion 0 (3 to 2), the third item 1
        /// (2 to 1), the fourth item 0 (1 to 0).
        /// </summary>
        private void NextReward()
        {
            float tweenDelay = m_rewardDelay;

            // The container loops its empty animation once the last reward comes out.
            if(m_rewardsLeftInGacha == 1)
            {
                m_gacha.SetLoopingAnimation("Open_empty");
            }
            else
            {
                m_gacha.SetLoopingAnimation("Open_idle");
            }

            // The first reward plays the opening animation and uses the longer 0.27 s delay; later
            // ones use 0.15 s.
            if (!m_firstRewardGiven)
            {
                m_gacha.PlayOneTimeAnimation("Open");
                m_firstRewardGiven = true;
                tweenDelay = m_firstRewardDelay;                
            }
            else
            {
                m_gacha.PlayOneTimeAnimation("New_item");
            }

            if(m_currentReward != null)
            {
                m_currentReward.Destroy();
                m_currentReward = null;
            }

            SoundS.PlaySingleShot("/Gacha_ClaimItem", CameraS.m_mainCamera.transform.position);

            if (m_coinReward > 0)
            {
                m_currentReward = new UICGachaRewardResources(m_rewardCanvas, m_coinReward, Translation.__("Gold").ToUpper(), "resource_gold_pile", BSUIConfig.GetGoldFontData());
                m_coinReward = 0;
            }
            else if(m_duplicatesLeftInGacha > 0)
            {
                m_currentReward = new UICGachaRewardDuplicate(m_rewardCanvas, m_conversionInfo[m_duplicatesLeftInGacha - 1]);
                m_duplicatesLeftInGacha--;
            }
            else if (m_itemRewards[m_rewardsLeftInGacha - 1].category == "unit")
            {
                m_currentReward = new UICGachaRewardUnit(m_rewardCanvas, m_itemRewards[m_rewardsLeftInGacha - 1]);
            }
            else if (m_itemRewards[m_rewardsLeftInGacha - 1].category == "battleslide")
            {
                m_currentReward = new UICGachaRewardSlide(m_rewardCanvas, m_itemRewards[m_rewardsLeftInGacha - 1]);
            }
            else if (m_itemRewards[m_rewardsLeftInGacha - 1].category == "skin")
            {
                m_currentReward = new UICGachaRewardSkin(m_rewardCanvas, m_itemRewards[m_rewardsLeftInGacha - 1]);
            }
            else if (m_itemRewards[m_rewardsLeftInGacha - 1].category == "portrait")
            {
                m_currentReward = new UICGachaRewardPortrait(m_rewardCanvas, m_itemRewards[m_rewardsLeftInGacha - 1]);
            }
            
            m_rewardsLeftInGacha--;
            m_currentReward.Update();
            // The reward starts at the container's world position at zero scale; after the delay
            // it grows from 0.35 to full size and moves to position zero, the same spot
            // ContinueFlow snaps it to.
            TransformS.SetGlobalPosition(m_currentReward.m_TC, m_gacha.m_TC.transform.position);
            TransformS.SetScale(m_currentReward.m_TC, Vector3.zero);

            m_rewardTweenIn = TweenS.AddTransformTween(m_currentReward.m_TC, TweenedProperty.Scale, TweenStyle.ExpoInOut, Vector3.one * 0.35f, Vector3.one, m_rewardScaleTweenDuration, tweenDelay, true);
            TweenS.AddTransformTween(m_currentReward.m_TC, TweenedProperty.Position, TweenStyle.ExpoInOut, Vector3.zero, m_posTweenDuration, tweenDelay, true);

            TweenS.AddTweenEndEventListener(m_rewardTweenIn, (TweenC _twc) =>
            {
                m_currentReward.OnRewardTweenInFinished();
                m_rewardTweenIn = null;
                SoundS.PlaySingleShot("/Gacha_ItemTextAppear", CameraS.m_mainCamera.transform.position);
            });

            // The counter updates after the same delay, showing the already decremented count with
            // a short pop.
            TimerS.AddComponent(m_rewardCountText.m_entity, string.Empty, tweenDelay, 0f, false, (TimerC _timerC) =>
            {
                TimerS.RemoveComponent(_timerC);

                m_rewardCountText.m_countText.SetText(m_rewardsLeftInGacha.ToString());
                TweenS.AddTransformTween(m_rewardCountText.m_countText.m_TC, TweenedProperty.Scale, TweenStyle.ExpoOut, Vector3.one * 1.35f, Vector3.one, 0.1f, 0f, true);
            });
        }      
    }
}
