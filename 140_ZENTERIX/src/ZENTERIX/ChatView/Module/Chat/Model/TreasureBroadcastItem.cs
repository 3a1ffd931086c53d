/*
 * Wraps one aliased TextInfoCollection, which stays null until it is assigned.
 */
using Zenterix.ChatView.UI;

using Zenterix.ChatView.ViewModel;
using TextInfoCollection = DaldeVio.Module.Search.UI.TextInfoCollection;


namespace Zenterix.ChatView.Module.Chat.Model
{
    /// <summary>
    /// 连锁反应表类
    /// </summary>
    internal class TreasureBroadcastItem
    {
        public TextInfoCollection TextCollection { get; set; }
    }
}
