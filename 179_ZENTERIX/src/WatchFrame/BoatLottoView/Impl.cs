using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.BoatLottoView.ViewModel;

namespace Zenterix.WatchFrame.BoatLottoView
{
    /// <summary>
    /// What the watch frame (178) loads from Local\Zenterix.WatchFrame.BoatLottoView.dll: its activity
    /// button, which opens the boat window.
    /// </summary>
    public class Impl
    {
        private static Button _entry = null;

        public static FrameworkElement CreateView()
        {
            if (_entry == null)
            {
                _entry = new Button() { Content = "船票", Command = BoatLottoViewModel.Instance().BoatBtnClickCmd };
            }
            return _entry;
        }
    }
}
