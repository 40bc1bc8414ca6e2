/*
 * Lays out the given slides as cards in rows of three, marking which ones the player owns and
 * which is current, and keeps them in a list. When a field-selected event arrives, every card is
 * set selected or not by comparing its name with the event's payload, then the layout is
 * refreshed.
 */
using System.Collections.Generic;
using Skeleton;
using UnityEngine;

namespace BattleSlides
{
    public class UIBlockFields : UIBlockScaleToContentHeight
    {
        private List<UICSlide> m_fields;

        public UIBlockFields(IContainer _container, List<BackgroundSlideData.SlideData> _slides, PlayerInventoryData _inventory, string _currentSlide) : base(_container, null, "BlockBase")
        {
            // Selection arrives through the event system and is handled by FieldSelected.
            EventS.SubscribeToEvent(m_entity, "EVENT_SOURCE_FIELD_CARD", "ACTION_FIELD_SELECTED", FieldSelected);
            m_fields = new List<UICSlide>();

            float spacing = 0.04f;
            (UIAnchor as UIVerticalList).SetSpacing(spacing, UIManager.DefaultRelativeTo);

            UIFixedWidthHList horizontalList = new UIFixedWidthHList(UIAnchor, 3, "Horizontal arranger");
            horizontalList.SetHeight(0.0f, RelativeTo.ScreenWidth);
            horizontalList.SetSpacing(spacing, UIManager.DefaultRelativeTo);
            horizontalList.SetHorizontalAlign(0f);
            horizontalList.RemoveDrawHandler();

            int rowCount = 0;
            
            for (int i = 0; i < _slides.Count; i++)
            {
                // A new row starts after every third card, so 7 slides give rows of 3, 3 and 1.
                if(rowCount == 3)
                {
                    rowCount = 0;
                    horizontalList = new UIFixedWidthHList(UIAnchor, 3, "Horizontal arranger");
                    horizontalList.SetHeight(0.0f, RelativeTo.ScreenWidth);
                    horizontalList.SetSpacing(spacing, UIManager.DefaultRelativeTo);
                    horizontalList.SetHorizontalAlign(0f);
                    horizontalList.RemoveDrawHandler();
                }

                // A field counts as owned when the inventory holds at least one item under the
                // slide's name.
                bool playerOwnsField = _inventory.m_playerData.resources.GetItems(_slides[i].m_name).Length > 0;

                UICSlide slide = new UICSlide(horizontalList, _slides[i], playerOwnsField, _slides[i].m_name == _currentSlide);
                slide.SetWidth(1.0f, RelativeTo.Siblings);
                slide.SetHeight(1.4f, RelativeTo.OwnWidth);
                m_fields.Add(slide);

                rowCount++;
            }
        }

        /// <summary>
        /// The payload is cast to string, so a payload of any other type throws
        /// InvalidCastException; matching is by name, so cards sharing a name are all selected.
        /// </summary>
        private void FieldSelected(EventC _event, object _object)
        {
            foreach (UICSlide s in m_fields)
            {
                s.SetSelection(s.m_name == (string)_object);
            }

            m_uiAnchor.Update();
        }
    }
}
