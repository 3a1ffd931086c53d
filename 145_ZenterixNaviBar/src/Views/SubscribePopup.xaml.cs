/*
 * Window that shows the shared PersonVM subscription data and hides itself when its show control
 * is clicked. ReqSubscribeList forwards to CheckUpdateSubscribe on every call, with no time limit.
 */
namespace Zenterix.NaviBar.Views
{
    using BelvaTra;
    using Zenterix.MsgBus;
    using Zenterix.NaviBar.ViewModel;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Zenterix.NaviBar.Model;
    using BelvaTra.Report;

    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", MessageId="Popup")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class SubscribePopup : Window
    {
        private long _lSubscribeLastReqTime;

        public SubscribePopup()
        {
            // The DataContext is assigned before InitializeComponent, so bindings created while
            // loading already see PersonVM.
            this.DataContext = PersonVM.Instance;
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        public void ReqSubscribeList()
        {
            PersonVM.Instance.CheckUpdateSubscribe();
        }

        private void SubscribePopShowCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //关闭弹框
                this.Hide();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
