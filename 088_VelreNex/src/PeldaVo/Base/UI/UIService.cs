using System.Windows.Controls;

namespace PeldaVo.Base.UI
{
    /// <summary>
    /// The host's UI service as the room panes (137, 118) call it. The host's gift bar is not in the code:
    /// LoadGiftBar keeps the panel the pane offers for it (null for the room owner, who gets none).
    /// </summary>
    public sealed class UIService
    {
        public static UIService Instance { get; } = new UIService();

        private UIElementCollection giftBarHost_;

        public void LoadGiftBar(UIElementCollection host)
        {
            giftBarHost_ = host;
        }
    }
}
