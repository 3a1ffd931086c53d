/*
 * Code-behind for the link-mic panel. It binds the control to the shared LinkMicAndCheckRoomVM,
 * forwards visibility changes to it and turns avatar clicks into room switches. Each click handler
 * reads the item from the clicked control's Tag and calls DispatcherProxy.SwitchRoom with that
 * item's pid. A stream item with iType 2 first calls ReqCheckRoomEnter, so the view model can
 * record which room the switch came from.
 */
using Zenterix.MsgBus;
using Zenterix.RoomExtra.Module.LMAndPKAndCF;
using Zenterix.RoomExtra.Module.LMAndPKAndCF.Model;
using Zenterix.RoomExtra.Module.LMAndPKAndCF.UI;
using BelvaTra.UILibrary.Helper;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zenterix.RoomExtra.Module.LMAndPKAndCF
{
    /// <summary>
    /// LinkMicCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class LinkMicCtrl : UserControl
    {
        private readonly LinkMicAndCheckRoomVM _vm;
        public LinkMicCtrl()
        {
            InitializeComponent();

            // Every LinkMicCtrl shares the one view model instance, so all panels show the same
            // lists.
            _vm = LinkMicAndCheckRoomVM.Instance;
            this.DataContext = _vm;
        }

        /// <summary>
        /// 连麦显示/隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkMic_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue of IsVisibleChanged is a boolean; the cast is kept inside the try
                // block.
                bool bVisible = (bool)e.NewValue;
                _vm.LinkMicCtrlVisibleStateChanged(bVisible);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        #region 视频流的点击事件
        private void CheckRoomCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var data = (sender as CheckRoomCtrl)?.Tag as ZENTERIX.CRPresenterInfo;
                if (data == null)
                {
                    return;
                }
                // ReqCheckRoomEnter is called only for iType 2 items, and before SwitchRoom, so
                // the origin is recorded before the room changes.
                if (data.iType == 2)
                {
                    _vm?.ReqCheckRoomEnter(data.lPid);
                }
                DispatcherProxy.SwitchRoom(true, data.lPid, "", "", "", 0, "");
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 连麦主播的点击事件
        private void LinkMaiPhotoCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var data = (sender as LinkMicPhotoCtrl)?.Tag as ZENTERIX.LMPresenterInfo;
                if (data == null)
                {
                    return;
                }

                DispatcherProxy.SwitchRoom(true, data.lUid, "", "", "", 0, "");
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region PK成员的点击事件
        private void PKPhotoCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var data = (sender as PKPhotoCtrl)?.Tag as PKPresenterInfo;
                if (data == null)
                {
                    return;
                }

                DispatcherProxy.SwitchRoom(true, data.lUid, "", "", "", 0, "");
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }

}
