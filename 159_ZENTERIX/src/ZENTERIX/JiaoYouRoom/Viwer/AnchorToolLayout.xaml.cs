using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom.Viwer
{
    public partial class AnchorToolLayout : UserControl
    {
        public AnchorToolLayout()
        {
            // Set before InitializeComponent so the XAML bindings resolve against the shared
            // AnchorVM from the first layout pass.
            DataContext = AnchorVM.Instance();
            InitializeComponent();
        }
        
        private void ClickRoomIntroduce(object sender, RoutedEventArgs e)
        {
            // A new dialog is created on each click; ShowDialog blocks this view until the
            // introduction window closes.
            RoomIntroduce introduceWin = new RoomIntroduce();
            introduceWin.ShowDialog();
        }

        private void ClickOnTv(object sender, RoutedEventArgs e)
        {
            // The 0 is passed through as is; its meaning lies in AnchorVM.
            AnchorVM.Instance().OnTVGameAction(0);
        }

        private void GiftHistory(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().GiftHistoryAction();
        }

        private void ClickToolBar(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().OpenToolBarAction();
        }

        private void OpenChangeLayerClicked(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().OpenLayerEditAction();
        }

        private void ClickBeautyModule(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().BeautyModuleAction();
        }

        private void ClickToOpenApplet(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().OpenAppletWnd();
        }

        private void ToPkGame_OnClick(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().ToPKGame();
        }
    }
}
