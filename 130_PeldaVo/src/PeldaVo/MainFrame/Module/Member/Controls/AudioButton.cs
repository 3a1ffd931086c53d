using System.Windows.Controls;

namespace PeldaVo.MainFrame.Module.Member.Controls
{
    /// <summary>
    /// The bottom bar's buttons of the member panel (setting, apply for mic, apply list).
    /// </summary>
    public class AudioButton : Button
    {
    }

    /// <summary>
    /// The bottom bar's mic and speaker volume buttons (checked while the popup is open).
    /// </summary>
    public class AudioCheckButton : CheckBox
    {
    }

    /// <summary>
    /// The mute toggles inside the volume popups.
    /// </summary>
    public class AudioCheckButtonNoText : CheckBox
    {
    }
}
