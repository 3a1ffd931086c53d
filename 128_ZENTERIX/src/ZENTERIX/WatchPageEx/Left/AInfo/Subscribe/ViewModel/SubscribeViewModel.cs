using System;
using BelvaTra.UI;

namespace Zenterix.WatchPageEx.Left.AInfo.Subscribe.ViewModel
{
    /// <summary>
    /// Whether the viewer follows the room's streamer, as the info bar hands it to the private chat.
    /// </summary>
    public class SubscribeViewModel : ViewModelBase
    {
        private static readonly Lazy<SubscribeViewModel> LazyInstance = new Lazy<SubscribeViewModel>(() => new SubscribeViewModel());
        public static SubscribeViewModel Instance => LazyInstance.Value;

        private bool _bSubscribe;
        public bool bSubscribe
        {
            get => _bSubscribe;
            set => Set(ref _bSubscribe, value);
        }
    }
}
