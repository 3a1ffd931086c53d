using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.ViewModel;

namespace Zenterix.JiaoYou
{
    /// <summary>
    /// The order being dispatched in the room (the invitation's requirement), with its stop button;
    /// the single window AccompanyOrderVM shows and asks about.
    /// </summary>
    public partial class OrderingWindow : Window
    {
        private static OrderingWindow _instance;

        public static OrderingWindow Instance()
        {
            return _instance ?? (_instance = new OrderingWindow());
        }

        private OrderingWindow()
        {
            this.DataContext = AccompanyOrderVM.Instance();
            InitializeComponent();
        }

        public void ShowOrderingWindow(ZENTERIX.OrderInvitationInfo tInvitation)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Prices arrive in hundredths and are shown in whole coins.
                int iMinPrice = tInvitation.tRequirement.iMinPrice / 100;
                int iMaxPrice = tInvitation.tRequirement.iMaxPrice / 100;
                SkillNameTB.Text = tInvitation.tRequirement.sSkillName;
                RemarkTB.Text = tInvitation.tRequirement.sRemark;
                if (iMinPrice == 0 && iMaxPrice == 0)
                {
                    PriceTB.Text = "无限制";
                }
                else if (iMaxPrice == 0)
                {
                    PriceTB.Text = iMinPrice + "币以上";
                }
                else
                {
                    PriceTB.Text = iMinPrice + "-" + iMaxPrice + "币";
                }
                GenderTB.Text = tInvitation.tRequirement.iGender == 0 ? "女" : (tInvitation.tRequirement.iGender == 1 ? "男" : "不限");
                string sLevels = String.Join("、", tInvitation.tRequirement.vSkillLevel.ToArray());
                SkillLevelTB.Text = sLevels.Length > 0 ? sLevels : "无";

                this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                this.Owner = Application.Current.MainWindow;
                this.Show();
            });
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        private void StopOrderButton_OnClick(object sender, RoutedEventArgs e)
        {
            AccompanyOrderVM.Instance().StopOrder();
            this.Hide();
        }
    }
}
