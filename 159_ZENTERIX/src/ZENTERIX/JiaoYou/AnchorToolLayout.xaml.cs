/*
 * A toolbar control bound to the AnchorVM singleton. Most buttons forward straight to an AnchorVM
 * action. The room-introduction button instead opens a modal RoomIntroduce dialog bound to
 * WatchVM.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYou.ViewModel;

namespace Zenterix.JiaoYou
{
    /// <summary>
    /// AnchorToolLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorToolLayout : UserControl
    {
        public AnchorToolLayout()
{
	DataContext = AnchorVM.Instance();
    InitializeComponent();
}

private void ClickRoomIntroduce(System.Object sender, System.Windows.RoutedEventArgs e)
{
    Module.WatchRoom.RoomIntroduce dialog = new Module.WatchRoom.RoomIntroduce();
    // This generation's room keeps the announcement in its own WatchVM.
    dialog.DataContext = WatchVM.Instance();
    // The announcement fetch is started before ShowDialog, because ShowDialog blocks this handler
    // until the dialog closes.
    WatchVM.Instance().FetchAnnouncement();
    dialog.ShowDialog();

}



private void ClickOnTv(System.Object sender, System.Windows.RoutedEventArgs e)
{
    // Passes 0 as the argument, as the view model defines it.
    AnchorVM.Instance().OnTVGameAction(0);
}

private void GiftHistory(object sender, RoutedEventArgs e)
{
    AnchorVM.Instance().GiftHistoryAction();
}

private void ClickToolBar(System.Object sender, System.Windows.RoutedEventArgs e)
{
    AnchorVM.Instance().OpenToolBarAction();
}

// OpenChange
private void OpenChangeLayerClicked(object sender, RoutedEventArgs e)
{
    AnchorVM.Instance().OpenLayerEditAction();
}

private void ClickBeautyModule(System.Object sender, System.Windows.RoutedEventArgs e)
{
    AnchorVM.Instance().BeautyModuleAction();
}
    }
}
