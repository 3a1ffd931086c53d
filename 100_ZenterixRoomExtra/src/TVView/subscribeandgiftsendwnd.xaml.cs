/*
 * Modal confirmation window for subscribing and sending a gift, bound to the view model from
 * TVViewModel.Instance(). The caller reads the outcome from ShowDialog, which returns true after
 * the confirm button and false after the close button.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.RoomExtra.TVView.ViewModel;
using System;
using System.Security.Principal;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.RoomExtra.TVView
{
    /// <summary>
    /// 订阅及送礼窗口
    /// </summary>
    public partial class SubscribeAndGiftSendWnd : Window
    {
        #region 构造函数
        public SubscribeAndGiftSendWnd()
        {
            InitializeComponent();
            this.DataContext = TVViewModel.Instance();
        }
        #endregion 构造函数

        #region 事件处理
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult closes a window opened with ShowDialog and becomes its
                // return value. On a window opened with Show it throws InvalidOperationException,
                // which the empty catch absorbs.
                this.DialogResult = false;
            }
            catch (Exception)
            {}
        }
        #endregion 事件处理

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so the press state is checked
                // first.
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// 订阅及赠送礼物
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sureBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = true;
            }
            catch (Exception)
            { }
        }
    }
}
