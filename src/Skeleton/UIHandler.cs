/*
 * Defines UI element contracts: each element exposes a settable material and anchor, footers add
 * button enabling and disabling, and popups add header, content container and footer.
 */
using UnityEngine;

namespace Skeleton {
    public interface IBlocksUIElement
    {
        UIMaterial Material { get; set; }
        UIComponent UIAnchor { get; set; }
    }

    public interface IFooter : IBlocksUIElement
    {
        void EnableButtons();
        void DisableButtons();
    }
    
    public interface IPopup : IBlocksUIElement
    {
        IHeader Header { get; set; }
        IContainer ContentContainer { get; set; }
        IFooter Footer { get; set; }
    }
}
