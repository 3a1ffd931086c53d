using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomExtra.GambleView.ViewModel;

namespace Zenterix.RoomExtra.GambleView
{
    /// <summary>
    /// The activity button's pane (ActivityBtnsMgrCtrl creates it): it opens the list of the room's quizzes above it,
    /// one GambleItemLayout each.
    /// </summary>
    public partial class GambleCtrl : UserControl
    {
        public GambleCtrl()
        {
            this.InitializeComponent();
            this.DataContext = GambleViewModel.Instance();
        }

        private void GambleBtn_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                GamblePopup.IsOpen = !GamblePopup.IsOpen;
            }
            catch (Exception)
            {
            }
        }

        public void CloseGambleWnd()
        {
            GamblePopup.IsOpen = false;
        }
    }

    public class GambleImpl
    {
        private static GambleCtrl _gambleCtrl;

        public static GambleCtrl GambleInstance()
        {
            return _gambleCtrl ?? (_gambleCtrl = new GambleCtrl());
        }
    }
}
