/// <summary>
/// A block whose anchor is a vertical list and whose height follows the list's content.
/// </summary>
public class UIBlockScaleToContentHeight : Skeleton.UIBlock
{
    public UIBlockScaleToContentHeight(IContainer _container, UIMaterial _material, string _name) : base(_container, _material, _name, true)
    {
        SetHeight(0f, UIManager.DefaultRelativeTo);
        m_uiAnchor.SetHeight(0f, UIManager.DefaultRelativeTo);
    }
}
