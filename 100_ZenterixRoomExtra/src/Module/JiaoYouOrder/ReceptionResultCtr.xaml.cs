/*
 * Shows a button whose click posts a new toShowReceptionResultWindow message through
 * ThDispatcher.Current; there is no login or state check, and any exception from posting is
 * swallowed.
 */
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomExtra.Module.JiaoYouOrder
{
    /// <summary>
    /// 电话约抽卡情况. c#部分
    /// </summary>
    public partial class ReceptionResultCtr : UserControl
    {
        public ReceptionResultCtr()
        {
            InitializeComponent();
        }

        //点击按钮
        private void ActivityButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.Dispatcher.ThDispatcher.Current.PostMessage(new Zenterix.MsgBus.Model.JiaoYou.PeiWan.toShowReceptionResultWindow());
            }
            catch (Exception ex)
            {
            }
        }
    }
}
