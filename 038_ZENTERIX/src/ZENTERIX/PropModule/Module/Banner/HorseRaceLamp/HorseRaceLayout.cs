using System.Windows.Controls;

namespace Zenterix.PropModule.Module.Banner.HorseRaceLamp
{
    /// <summary>
    /// The horse-race lamp's place in the banner layer; nothing in this module feeds it notices.
    /// </summary>
    public class HorseRaceLayout : UserControl
    {
    }
}
