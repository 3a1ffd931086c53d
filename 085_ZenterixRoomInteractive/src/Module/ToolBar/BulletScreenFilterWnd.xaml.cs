/*
 * A popup for editing the bullet screen keyword filter, bound to the shared ToolBarViewModel. The
 * constructor subscribes to the view model's enable action and then asks it to fetch the saved
 * keywords. Adding or deleting a keyword edits vFilter directly and then calls
 * UpdateUserFilterBulletScreenKeyword. The input is disabled at five or more keywords and enabled
 * again below five. Losing focus and the close button both unsubscribe and close through the
 * bIsClosed guard.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ZENTERIX;
using BelvaTra.UILibrary;
using BelvaTra.Report;
using BelvaTra.UILibrary.Wnd.Utils;
using BelvaTra.Kit;
using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// BulletScreenFilterWnd.xaml 的交互逻辑
    /// </summary>
    public partial class BulletScreenFilterWnd : Window
    {
        /// <summary>
        /// Set before Close, so the unsubscribe and Close run only once even if both the button and
        /// deactivation fire.
        /// </summary>
        private bool bIsClosed = false;//重复关闭问题临时处理
        private ToolBarViewModel vm;

        public BulletScreenFilterWnd()
        {
            this.vm = ToolBarViewModel.Instance;
            this.DataContext = vm;
            InitializeComponent();
            // The handler is subscribed before the fetch call, so any enable change the view model
            // raises for that fetch reaches this window.
            this.vm.ActSetBulletScreenFilterWndInputFieldEnable += OnSetBulletScreenFilterWndInputFieldEnable;
            this.vm.FetchUserBulletScreenFilterKeyword();
        }

        /// <summary>
        /// 设置关键词屏蔽窗口中，输入框区域是否允许输入
        /// </summary>
        /// <param name="bEnable">true-启用，false-禁用</param>
        private void OnSetBulletScreenFilterWndInputFieldEnable(bool bEnable)
        {
            // Marshalled to the UI thread because the view model raises this action. Disabled
            // input gets a fill that depends on the skin: light grey on the light skin, and white
            // at alpha 20 of 255 otherwise.
            DispatcherHelper.InvokeOnUIAsync(() => {
                try
                {
                    this.tbInput.IsEnabled = bEnable;
                    if (bEnable)
                    {
                        this.tbInputFieldBorder.Background = Brushes.Transparent;
                    }
                    else 
                    {
                        if (AppSettingImpl.iSkinStyle == SkinStyle.Light)
                        {
                            this.tbInputFieldBorder.Background = new SolidColorBrush(Color.FromRgb(244, 244, 244));
                        }
                        else
                        {
                            this.tbInputFieldBorder.Background = new SolidColorBrush(Color.FromArgb(20, 255, 255, 255));
                        }
                    }
                }
                catch { }
            });
        }

        //失去焦点时关闭窗口
        private void Window_Deactivated(object sender, EventArgs e)
        {
            try
            {
                if (!this.bIsClosed)
                {
                    this.vm.ActSetBulletScreenFilterWndInputFieldEnable -= OnSetBulletScreenFilterWndInputFieldEnable;
                    this.bIsClosed = true;
                    this.Close();
                }
            }
            catch { }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.bIsClosed)
                {
                    this.vm.ActSetBulletScreenFilterWndInputFieldEnable -= OnSetBulletScreenFilterWndInputFieldEnable;
                    this.bIsClosed = true;
                    this.Close();
                }
            }
            catch { }
        }

        private void tbInput_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //响应“enter”添加屏蔽词
                if (e.Key == Key.Enter)
                {
                    this.DoAddFilterKeyword();
                }
            }
            catch { }
        }

        private void btnAddKeyword_Click(object sender, RoutedEventArgs e)
        {
            this.DoAddFilterKeyword();
        }

        /// <summary>
        /// 执行“添加屏蔽词”
        /// </summary>
        private void DoAddFilterKeyword()
        {
            try
            {
                //获取输入框文本
                string sKeyword = this.tbInput.Text.Trim();
                // The text is trimmed first, so input made only of spaces adds nothing.
                if (sKeyword.Length <= 0)
                {
                    return;
                }

                //刷新屏蔽列表,重置输入框
                DispatcherHelper.InvokeOnUIAsync(() => {
                    try
                    {
                        this.tbInput.Text = "";
                        this.vm.vFilter.Add(new FilterItem() { sItem = sKeyword });
                        // Example: adding the fifth keyword makes Count 5 and disables the input.
                        // Because the check uses >=, a list that is already over five also stays
                        // disabled.
                        if (this.vm.vFilter.Count >= 5)
                        {
                            this.OnSetBulletScreenFilterWndInputFieldEnable(false);
                        }
                        this.vm.UpdateUserFilterBulletScreenKeyword();
                    }
                    catch { }

                });

                //关键词屏蔽埋点
                ReportProxy.WelritoEvent("Click/Audience/LiveRoom/KeywordShield/Add", "");
            }
            catch { }
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null)
                    return;
                IconButton oBtn = sender as IconButton;
                if (oBtn == null || oBtn.Tag == null)
                    return;
                FilterItem oItemDel = oBtn.Tag as FilterItem;
                if (oItemDel == null)
                    return;
                // An item is removed only if it is still in the list, so a repeated click on a
                // removed row does nothing. Dropping from 5 to 4 enables the input again.
                if (this.vm.vFilter.Contains(oItemDel))
                {
                    this.vm.vFilter.Remove(oItemDel);
                    this.vm.UpdateUserFilterBulletScreenKeyword();
                    if (this.vm.vFilter.Count < 5)
                    {
                        this.OnSetBulletScreenFilterWndInputFieldEnable(true);
                    }

                    //关键词屏蔽埋点
                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/KeywordShield/Delete", "");
                }
            }
            catch { }
        }
    }
}
