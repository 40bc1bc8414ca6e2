namespace Skeleton
{
    /// <summary>
    /// A block of UI placed in a container. Its content goes in its anchor, a canvas that fills
    /// it (a vertical list in a block that follows its content's height).
    /// </summary>
    public class UIBlock : UIComponent, IBlocksUIElement
    {
        public UIComponent m_uiAnchor;

        public UIMaterial Material { get; set; }

        public UIComponent UIAnchor
        {
            get { return m_uiAnchor; }
            set { m_uiAnchor = value; }
        }

        public UIBlock(IContainer _container, UIMaterial _material, string _name) : this(_container, _material, _name, false)
        {
        }

        protected UIBlock(IContainer _container, UIMaterial _material, string _name, bool _listAnchor) : base((UIComponent)_container, _name)
        {
            Material = _material;
            m_uiAnchor = _listAnchor ? new UIVerticalList(this, "Anchor") : new UICanvas(this, false, "Anchor");
            m_uiAnchor.RemoveDrawHandler();
        }
    }
}
