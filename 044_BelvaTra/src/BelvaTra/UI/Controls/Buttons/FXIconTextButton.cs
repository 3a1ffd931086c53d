namespace BelvaTra.UI.Controls.Buttons
{
    /// <summary>
    /// 图标按钮 加文本
    /// </summary>
    public class FXIconTextButton : FXButtonBase
    {
    }
}
