using System;
using Skeleton;
using UnityEngine;

namespace BattleSlides
{
    /// <summary>
    /// A bar from 0 to the rank config's RP. Increase moves the value one RP a frame towards its
    /// target, telling m_currentValueChanged each new value; when the bar fills with RP still to
    /// add, it stops full and hands what is left to m_barFullAction.
    /// </summary>
    public class UICRankProgressBar : UIComponent
    {
        public Action<int> m_currentValueChanged;
        public Action<int> m_barFullAction;
        public int m_value;
        private int m_target;
        private int m_max;
        private UICSpriteFitted m_fill;

        public UICRankProgressBar(UIComponent _parent, int _value, RankConfigDataObject _config) : base(_parent, "Rank progress bar")
        {
            m_value = _value;
            m_target = _value;
            m_max = _config.requiredRP;
            m_fill = new UICSpriteFitted(this, SpriteS.GetFrame("deb_bar_fill"));
            m_fill.SetHorizontalAlign(0f);
            ShowValue();
        }

        public void Increase(int _amount)
        {
            m_target += _amount;
        }

        public override void Step()
        {
            if (m_value != m_target && (m_value < m_max || m_target < m_value))
            {
                m_value += Math.Sign(m_target - m_value);
                ShowValue();
                m_currentValueChanged?.Invoke(m_value);
            }
            if (m_value == m_max && m_target > m_max)
            {
                int left = m_target - m_max;
                m_target = m_max;
                m_barFullAction?.Invoke(left);
            }
            base.Step();
        }

        // The fill covers the value's share of the bar (none below 0).
        private void ShowValue()
        {
            m_fill.SetWidth(Math.Max(0, m_value) / (float)m_max, RelativeTo.ParentWidth);
            m_fill.Update();
        }
    }

    /// <summary>
    /// The shield frame of a rank, with a canvas for the rank's text on it.
    /// </summary>
    public class UICRankShieldIcon : UICSpriteFitted
    {
        public UICanvas m_rankTextCanvas;

        public UICRankShieldIcon(UIComponent _parent, int _rank, string _framePrefix) : base(_parent, SpriteS.GetFrame(_framePrefix + _rank))
        {
            m_rankTextCanvas = new UICanvas(this, false, "Rank text");
            m_rankTextCanvas.SetMargins(0.2f, 0.2f, 0.25f, 0.35f, RelativeTo.OwnHeight);
            m_rankTextCanvas.RemoveDrawHandler();
        }
    }

    // A number shown on its own.
    public class UICCountText : UIComponent
    {
        public UICTextFitted m_countText;

        public UICCountText(UIComponent _parent, int _count, FontData _fontData) : base(_parent, "Count")
        {
            m_countText = new UICTextFitted(this, _count.ToString(), _fontData);
        }
    }

    /// <summary>
    /// An animated skeleton made from its prefab, in its skin. It loops its looping animation; a
    /// one-time animation plays for m_oneTimeDuration, then the looping one comes back.
    /// </summary>
    public class UISpine : UIComponent
    {
        public GameObject m_gameObject;
        public string m_skin;
        public string m_loopingAnimation;
        public string m_animation;
        private float m_oneTimeDuration = 1f;
        private TimerC m_oneTimeTimer;

        public UISpine(UIComponent _parent, string _lookupName, string _skin, string _animation, bool _loop) : base(_parent, _lookupName)
        {
            GameObject prefab = ResourceManager.GetGameObject(ResourcePool.GetAsset(_lookupName));
            m_gameObject = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
            m_gameObject.transform.SetParent(m_TC.transform);
            m_skin = _skin;
            if (_loop)
            {
                SetLoopingAnimation(_animation);
            }
            else
            {
                PlayOneTimeAnimation(_animation);
            }
        }

        public void SetLoopingAnimation(string _animation)
        {
            m_loopingAnimation = _animation;
            if (m_oneTimeTimer == null)
            {
                m_animation = _animation;
            }
        }

        public void PlayOneTimeAnimation(string _animation)
        {
            m_animation = _animation;
            if (m_oneTimeTimer != null)
            {
                TimerS.RemoveComponent(m_oneTimeTimer);
            }
            m_oneTimeTimer = TimerS.AddComponent(m_entity, _animation, m_oneTimeDuration, 0f, false, (TimerC _c) =>
            {
                m_oneTimeTimer = null;
                m_animation = m_loopingAnimation;
            });
        }
    }

    // A podium with a canvas above it for what stands on it.
    public class UICUnitPodiumLayout : UIComponent
    {
        public UICanvas m_unitCanvas;
        public UICSpriteFitted m_podiumSprite;

        public UICUnitPodiumLayout(UIComponent _parent, string _podiumName) : base(_parent, "Podium")
        {
            m_podiumSprite = new UICSpriteFitted(this, SpriteS.GetFrame("podium_" + _podiumName));
            m_podiumSprite.SetHeight(0.3f, RelativeTo.ParentHeight);
            m_podiumSprite.SetVerticalAlign(0f);
            m_unitCanvas = new UICanvas(this, false, "Unit");
            m_unitCanvas.SetHeight(0.8f, RelativeTo.ParentHeight);
            m_unitCanvas.SetVerticalAlign(1f);
            m_unitCanvas.RemoveDrawHandler();
        }
    }

    /// <summary>
    /// A loot-box reward card: each card puts its sprite on a podium and, once it has flown in,
    /// its texts on the info canvas over the whole card.
    /// </summary>
    public class UICGachaRewardBase : UIComponent
    {
        public UICSpriteFitted m_sprite;
        public UICanvas m_infoTextsCanvas;
        public UICTextFitted m_itemCathegoryText;
        public UICTextFitted m_itemNameText;
        public UICTextFitted m_itemRarityText;
        public TweenC m_itemCathegoryTween;
        public TweenC m_itemNameTween;
        public TweenC m_itemRarityTween;
        // What the card's delayed tweens wait before they start.
        public float m_tweenCommonDelay = 0.1f;

        public UICGachaRewardBase(UIComponent _parent) : base(_parent, "Reward")
        {
            m_infoTextsCanvas = new UICanvas(this, false, "Info texts");
            m_infoTextsCanvas.RemoveDrawHandler();
        }

        public virtual void OnRewardTweenInFinished()
        {
        }

        // The texts the card has pop in one after another, after m_tweenCommonDelay when delayed.
        public void PlayTextTweens(bool _delayed)
        {
            float delay = _delayed ? m_tweenCommonDelay : 0f;
            m_itemCathegoryTween = PopIn(m_itemCathegoryText, delay);
            m_itemNameTween = PopIn(m_itemNameText, delay + 0.1f);
            m_itemRarityTween = PopIn(m_itemRarityText, delay + 0.2f);
        }

        private TweenC PopIn(UICTextFitted _text, float _delay)
        {
            if (_text == null)
            {
                return null;
            }
            TransformS.SetScale(_text.m_TC, 0f);
            return TweenS.AddTransformTween(_text.m_TC, TweenedProperty.Scale, TweenStyle.ElasticOut, Vector3.zero, Vector3.one, 0.3f, _delay, true);
        }

        // The rarity's key, which Translation.__ translates.
        public string GetRarityString(PlayerInventoryItem _item)
        {
            return _item.rarity;
        }

        public string GetRarityStringFromInfo(ItemConversionInfo _info)
        {
            return _info.rarity;
        }
    }

    /// <summary>
    /// A battlefield's card: its picture, greyed with a lock when the player does not own it, and
    /// a frame while it is selected. A tap on an owned card sends its name as the field-selected
    /// event.
    /// </summary>
    public class UICSlide : UIComponent
    {
        public string m_name;
        public bool m_owned;
        public bool m_selected;
        private UICSpriteFitted m_selectionFrame;

        public UICSlide(UIComponent _parent, BackgroundSlideData.SlideData _slide, bool _owned, bool _selected) : base(_parent, _slide.m_name)
        {
            m_name = _slide.m_name;
            m_owned = _owned;
            UICSpriteFitted picture = new UICSpriteFitted(this, SpriteS.GetFrame(m_name + "_icon"));
            if (!_owned)
            {
                picture.SetSharedMaterial(ResourceManager.GetMaterial(BS_RESOURCE.Grayscale_Material));
                UICSpriteFitted lockIcon = new UICSpriteFitted(this, SpriteS.GetFrame("lock"));
                lockIcon.SetSize(0.3f, 0.3f, RelativeTo.ParentWidth);
                lockIcon.SetDepthOffset(-2f);
            }
            m_selectionFrame = new UICSpriteFitted(this, SpriteS.GetFrame("field_selected"));
            m_selectionFrame.SetDepthOffset(-1f);
            SetSelection(_selected);
        }

        public void SetSelection(bool _selected)
        {
            m_selected = _selected;
            TransformS.SetScale(m_selectionFrame.m_TC, _selected ? 1f : 0f);
        }

        public override void Step()
        {
            // The UI's origin is the screen's centre; the tap is in pixels from its bottom left.
            Vector3 tap = Input.mousePosition - new Vector3(Screen.width, Screen.height, 0f) / 2f;
            Vector3 p = m_TC.transform.position;
            if (m_owned && Input.GetMouseButtonDown(0) && Math.Abs(tap.x - p.x) <= m_actualWidth / 2 && Math.Abs(tap.y - p.y) <= m_actualHeight / 2)
            {
                EventS.SendEvent("EVENT_SOURCE_FIELD_CARD", "ACTION_FIELD_SELECTED", m_name);
            }
            base.Step();
        }
    }
}
