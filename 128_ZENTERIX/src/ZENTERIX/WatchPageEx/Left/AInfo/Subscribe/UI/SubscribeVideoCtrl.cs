using System.Windows.Controls;

namespace Zenterix.WatchPageEx.Left.AInfo.Subscribe.UI
{
    /// <summary>
    /// A card of the full-screen followed list; its Tag holds the SubscribeItem it enters.
    /// </summary>
    public class SubscribeVideoCtrl : Button
    {
    }
}
