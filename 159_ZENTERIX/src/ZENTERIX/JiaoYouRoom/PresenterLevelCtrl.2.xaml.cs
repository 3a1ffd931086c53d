/*
 * Code-behind for the presenter level box. Mouse enter and leave handlers keep two hover flags,
 * one for the level grid and one for its popup. The constructor wires the delay timer's Elapsed
 * handler once. The rank button opens a web page for the presenter's pid and posts a click event
 * to the message bus.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Messaging;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.JiaoYouRoom
{
    public partial class PresenterLevelCtrl : UserControl
    {
        /// <summary>
        /// The rank page opens only while this is non-null and holds a positive pid.
        /// </summary>
        private WatchVM vm = null;


//定时器，在鼠标离开 0.5 秒后，隐藏界面
        public PresenterLevelCtrl()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;

            // This subscribes once per control instance. Subscribing again elsewhere would run the
            // handler twice.
            _presenterLevelDelayTimer.Elapsed += _presenterLevelDelayTimer_Elapsed;
        }



        private void gridLevel_MouseLeave(object sender, MouseEventArgs e)
        {
            //鼠标已离开等级框
            bPresenterLevelGridHover = false;
        }

        private void PresenterLevelPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            //鼠标已进入等级弹出框
            bPresenterLevelPopHover = true;
        }

        private void PresenterLevelPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            //鼠标已离开等级弹出框
            bPresenterLevelPopHover = false;
        }


        /// <summary>
        /// Marks the press handled, so it does not bubble up to parent elements.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void RankButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // With a pid of 0 or less, no page opens, but the click event below is still
                // posted.
                if (vm != null && vm.lPid > 0)
                {
                    string url = "http://hd.streamsite.example/web/anchor_level/index.html?pid=" + vm.lPid.ToString();
                    // If starting the process throws, the catch swallows it and the click event at
                    // the next step is never posted.
                    Process.Start(new ProcessStartInfo(url));
                }

                // The event is posted after the page attempt and is independent of whether a pid
                // was present.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Live/AnchorLv/Weekrank" });
            }
            catch (Exception)
            {
            }
        }
    }
}
