using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Zenterix.WatchFrame.PropertyView.ViewModel;

namespace Zenterix.WatchFrame.PropertyView
{
    /// <summary>
    /// The send window of a super-fans gift (permission 1): sends it as SendExpressLotteryGiftControl
    /// does, or offers to open the super fans (SendPropViewModel.GoSuperFansOpenDlg) to who isn't one.
    /// </summary>
    public class SuperFansGiftControl : UserControl
    {
        private readonly SendPropViewModel vm = SendPropViewModel.Instance();
        private readonly ChooseJiaoyouAnchor chooseAnchor = new ChooseJiaoyouAnchor();
        private string giftPicUrl = "";

        public SuperFansGiftControl()
        {
            DataContext = vm;
            StackPanel counts = new StackPanel() { Orientation = Orientation.Horizontal };
            foreach (int iCount in new int[] { 1, 10, 66, 520 })
            {
                Button btn = new Button() { Content = iCount.ToString() };
                btn.Click += (s, e) =>
                {
                    if (vm.propertyItem != null)
                    {
                        vm.SendGift(iCount, vm.propertyItem, btn.PointToScreen(new Point(0, 0)), giftPicUrl, null);
                    }
                };
                counts.Children.Add(btn);
            }
            Button openBtn = new Button() { Command = vm.GoSuperFansOpenDlg };
            openBtn.SetBinding(ContentProperty, new Binding("sSuperFanExpiredTime"));

            StackPanel panel = new StackPanel();
            panel.Children.Add(chooseAnchor);
            panel.Children.Add(counts);
            panel.Children.Add(openBtn);
            Content = panel;
        }

        public void SetDataContext(UIPorpertyItem item)
        {
            giftPicUrl = item.giftPicUrl;
        }

        public void UpdateJiaoyouStatus()
        {
            chooseAnchor.UpdateJiaoyouStatus();
        }

        public bool IsUserForSendPopup()
        {
            return chooseAnchor.IsUserForSendPopup();
        }
    }
}
