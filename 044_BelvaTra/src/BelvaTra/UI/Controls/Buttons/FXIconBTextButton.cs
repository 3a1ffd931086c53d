namespace BelvaTra.UI.Controls.Buttons
{
    /// <summary>
    /// 背景图标 + 按钮加文本
    /// </summary>
    public class FXIconBTextButton : FXButtonBase
    {
    }
}
