/*
 * Code-behind for a control that lets the user pick who receives a gift in the JiaoYou mode, with
 * the SendPropViewModel singleton as its DataContext. A message-bus subscription turns each
 * JiaoYouSendGiftListChangeNotice into a new collection for the view model. Hovering the name grid
 * opens a recipient popup, and a 300 ms timer keeps it open until the pointer has left both the
 * grid and the popup. Clicking an item adds that user to the view model's selection, and hiding
 * the control resets the PropertyViewModel's current choice to -1.
 */
using Zenterix.Converter;
using Zenterix.WatchFrame.PropertyView.Ui;
using Zenterix.WatchFrame.PropertyView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWatchView;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace Zenterix.WatchFrame.PropertyView
{
    /// <summary>
    /// ChooseJiaoyouAnchor.xaml 的交互逻辑
    /// </summary>
    public partial class ChooseJiaoyouAnchor : UserControl
    {
        /// <summary>
        /// The same instance is returned to every caller of SendPropViewModel.Instance(), including
        /// HoverPropWnd and OpenSuperFansWnd, so state set here is visible there.
        /// </summary>
        SendPropViewModel vm = SendPropViewModel.Instance();
        /// <summary>
        /// The arrow images and nickname brushes are built on the first mouse enter or leave and
        /// reused afterwards.
        /// </summary>
        BitmapImage _imgArrowDown = null;
        BitmapImage _imgArrowDownHover = null;
        BitmapImage _imgArrowUp = null;
        BitmapImage _imgArrowUpHover = null;
        SolidColorBrush _TbNickBrush = null;
        SolidColorBrush _TbNickHoverBrush = null;

        /// <summary>
        /// StayTimer_Tick reads both flags together; the popup closes only when both are false.
        /// </summary>
        private bool bUserForSendGridHover = false;
        private bool bUserForSendPopHover = false;

        private DispatcherTimer StayTimer = null;//控制弹框显示的时间间隔

        public ChooseJiaoyouAnchor()
        {
            DataContext = vm;
            InitializeComponent();

            IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(SendPropWnd_IsVisibleChanged);

            StayTimer = new DispatcherTimer();
            StayTimer.Interval = TimeSpan.FromMilliseconds(300);
            StayTimer.Tick += new EventHandler(StayTimer_Tick);

            // Each instance subscribes in its constructor, and the handler reads this control's
            // IsVisible. Notices that arrive while the control is hidden are dropped, so the list
            // changes only on notices received while it is shown.
            CommImpl.Impl.Register(typeof(JiaoYouSendGiftListChangeNotice), delegate(object obj)
            {
                try
                {
                    if (!IsVisible)//控件没显示则不做回调处理
                    {
                        return;
                    }

                    if (obj is JiaoYouSendGiftListChangeNotice)
                    {
                        JiaoYouSendGiftListChangeNotice notice = obj as JiaoYouSendGiftListChangeNotice;
                        if (notice.vUserList == null)
                        {
                            return;
                        }

                        // The whole new collection is handed to the view model in one call.
                        // Entries with an empty avatar get a bundled placeholder image. An item
                        // whose sAvatar is null throws; the catch swallows it, and that notice
                        // updates nothing.
                        ObservableCollection<JiaoYouSendGiftUserInfo> observableCollectionTmp = new ObservableCollection<JiaoYouSendGiftUserInfo>();
                        foreach (JiaoYouSendGiftUserInfo giftUserInfo in notice.vUserList)
                        {
                            if (giftUserInfo.sAvatar.Length <= 0)
                            {
                                giftUserInfo.sAvatar = "pack://application:,,,/Zenterix.WatchFrame.PropertyView;Component/Resources/empty_img.png";
                            }
                            observableCollectionTmp.Add(giftUserInfo);
                        }
                        vm.UpdateJiaoYouSendGiftList(observableCollectionTmp);
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// Copies the JiaoYou flag from the PropertyViewModel singleton and reloads the JiaoYou
        /// data only when the flag is set. HoverPropWnd calls this before it shows itself.
        /// </summary>
        public void UpdateJiaoyouStatus()
        {
            try
            {
                vm.bIsJiaoYouModel = PropertyViewModel.Instance().bIsJiaoYouModel;
                if (vm.bIsJiaoYouModel)//交友模式则更新数据
                {
                    vm.UpdateJiaoYouModelData();
                }
            }
            catch (Exception)
            {
            }
        }

        //目前送礼用户选择条是否打开中
        public bool IsUserForSendPopup()
        {
            return UserForSendPopup.IsOpen;
        }

        /// <summary>
        /// Fires every 300 ms after the grid is entered and keeps ticking while either flag is set.
        /// Once both flags are clear, it stops itself, closes the popup and switches back to the up
        /// arrow.
        /// </summary>
        void StayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if ((!bUserForSendGridHover) && (!bUserForSendPopHover))   //鼠标移入标签或者弹出框，不关闭弹出框
                {
                    StayTimer.Stop();

                    UserForSendPopup.IsOpen = false;
                    ImgUpArrow.Visibility = System.Windows.Visibility.Visible;
                    ImgDownArrow.Visibility = System.Windows.Visibility.Collapsed;
                }

            }
            catch (Exception)
            {
            }
        }

        void SendPropWnd_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is IsVisible's boxed bool. Becoming visible leaves the chosen id alone;
                // hiding writes -1.
                if (bool.Parse(e.NewValue.ToString()) != true)
                {
                    PropertyViewModel.Instance().CurChoseId = -1;
                }
            }
            catch (Exception)
            {
            }
        }

        private void GridUserForSend_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (_imgArrowDownHover == null)
                {
                    _imgArrowDownHover = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.PropertyView;Component/Resources/arrow_down_hover.png"));
                }
                if (_imgArrowUpHover == null)
                {
                    _imgArrowUpHover = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.PropertyView;Component/Resources/arrow_up_hover.png"));
                }
                if (_TbNickHoverBrush == null)
                {
                    _TbNickHoverBrush = new SolidColorBrush(Color.FromRgb(255, 150, 0));
                }

                ImgDownArrow.Source = _imgArrowDownHover;
                ImgUpArrow.Source = _imgArrowUpHover;
                tbNick.Foreground = _TbNickHoverBrush;

                bUserForSendGridHover = true;
                // Calling Stop and then Start restarts the interval, so the first close check
                // comes 300 ms after the latest entry. For example, entering at 0 ms and leaving
                // at 100 ms without reaching the popup closes the popup at 300 ms.
                UserForSendPopup.IsOpen = true;
                if (StayTimer != null)
                {
                    if (StayTimer.IsEnabled)
                    {
                        StayTimer.Stop();
                    }
                    StayTimer.Start();
                }

                ImgUpArrow.Visibility = System.Windows.Visibility.Collapsed;
                ImgDownArrow.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception)
            {
            }
        }

        private void GridUserForSend_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (_imgArrowDown == null)
                {
                    _imgArrowDown = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.PropertyView;Component/Resources/arrow_down.png"));
                }
                if (_imgArrowUp == null)
                {
                    _imgArrowUp = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.PropertyView;Component/Resources/arrow_up.png"));
                }
                if (_TbNickBrush == null)
                {
                    _TbNickBrush = new SolidColorBrush(Color.FromRgb(85, 85, 85));
                }

                ImgDownArrow.Source = _imgArrowDown;
                ImgUpArrow.Source = _imgArrowUp;
                tbNick.Foreground = _TbNickBrush;

                // Only the grid flag is cleared here. The popup stays open until the running timer
                // sees both flags clear, which gives the pointer time to reach the popup.
                bUserForSendGridHover = false;
            }
            catch (Exception)
            {
            }
        }

        private void UserForSendPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bUserForSendPopHover = true;
            }
            catch (Exception)
            {
            }
        }

        private void UserForSendPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bUserForSendPopHover = false;

            }
            catch (Exception)
            {
            }
        }

        private void SendGirtUserItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                // Each item carries its JiaoYouSendGiftUserInfo in Tag; a Tag of any other type
                // passes null to AddSelectItem.
                SendGirtUserItemCtrl ctrl = sender as SendGirtUserItemCtrl;
                if (ctrl == null)
                {
                    return;
                }

                JiaoYouSendGiftUserInfo selectItem = ctrl.Tag as JiaoYouSendGiftUserInfo;
                vm.AddSelectItem(selectItem);
            }
            catch (Exception)
            {
            }
        }
    }
}
