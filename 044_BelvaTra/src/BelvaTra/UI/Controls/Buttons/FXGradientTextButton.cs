namespace BelvaTra.UI.Controls.Buttons
{
    /// <summary>
    /// 渐变背景的文本按钮
    /// </summary>
    public class FXGradientTextButton : FXButtonBase
    {
    }
}
