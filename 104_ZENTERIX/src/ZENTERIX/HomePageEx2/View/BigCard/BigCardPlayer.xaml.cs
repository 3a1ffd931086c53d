using System.Windows;
using System.Windows.Controls;
using Zenterix.HomePageEx2.ViewModel;

namespace Zenterix.HomePageEx2.View.BigCard
{
    /// <summary>
    /// The big card's player: the view model plays through its player control (HyNewPlayer) and
    /// moves this control between the card grids; the loading bar shows until a frame is drawn.
    /// </summary>
    public partial class BigCardPlayer : UserControl
    {
        private readonly HYMPlayerViewEventCallbackImpl _callback = new HYMPlayerViewEventCallbackImpl();

        public BigCardPlayer()
        {
            InitializeComponent();
            _callback.OnReadyRenderNotify = o => loading.Visibility = Visibility.Collapsed;
            player.setIHYMPlayerViewEventCallback(_callback);
            HomePageVM.Instance.HyNewPlayer = player;
        }

        public void RefreshAnimation()
        {
            loading.Visibility = Visibility.Visible;
        }
    }
}
