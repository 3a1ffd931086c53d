namespace Zenterix.CloudGame.Controls
{
    /// <summary>
    /// The toolbar's volume toggle, under the name its XAML gives it: 130's audio check button.
    /// </summary>
    public class AudioCheckButton : PeldaVo.MainFrame.Module.Member.Controls.AudioCheckButton
    {
    }
}
