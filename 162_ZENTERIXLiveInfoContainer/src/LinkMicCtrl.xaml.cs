/*
 * A user control for link-mic and check-room tiles, bound to the shared LinkMicAndCheckRoomVM
 * singleton. It passes its own visibility changes on to that view model. It also turns clicks on
 * three kinds of child tile into room switches through CenterInfo.SwitchRoom. Each click handler
 * reads the presenter record from the clicked control's Tag and takes the room ids from it. If the
 * sender or its Tag is not of the expected type, the handler returns silently. Check-room tiles
 * whose type is 2 also send an enter request before the switch.
 */
using Zenterix.MessageBus;
using MsgBus;
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.LiveInfoContainer.Ui;
using Zenterix.LiveInfoContainer.Model;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// LinkMicCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class LinkMicCtrl : UserControl
    {
        /// <summary>
        /// Same object every Instance() call returns, so state set through it is seen by all other
        /// users of the singleton.
        /// </summary>
        private LinkMicAndCheckRoomVM _vm;
        public LinkMicCtrl()
        {
            InitializeComponent();
            _vm = LinkMicAndCheckRoomVM.Instance();
            this.DataContext = _vm;
        }

        private void LinkMic_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed new IsVisible value; if the cast fails, the exception is
                // written to the console and the view model is not told.
                bool bIsVisible = (bool)e.NewValue;
                _vm.LinkMicCtrlVisibleStateChanged(bIsVisible);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void CheckRoomCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckRoomCtrl ctrl = sender as CheckRoomCtrl;
                if (ctrl == null)
                {
                    return;
                }

                ZENTERIX.CRPresenterInfo presenterInfo = ctrl.Tag as ZENTERIX.CRPresenterInfo;
                if (presenterInfo == null)
                {
                    return;
                }

                // Only type 2 sends ReqCheckRoomEnter, and it goes out before the switch; every
                // other type just switches.
                if (presenterInfo.iType == 2)
                {
                    _vm?.ReqCheckRoomEnter(presenterInfo.lPid);
                }

                // lTopCid is passed for both channel arguments, whereas the two photo handlers
                // below pass separate channel and subchannel ids.
                CenterInfo.Instance().SwitchRoom(presenterInfo.lPid, presenterInfo.lTopCid, presenterInfo.lTopCid, "");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Expects a LinkMicPhotoCtrl whose Tag holds a ZENTERIX.LMPresenterInfo; any other sender
        /// or Tag makes the click a no-op.
        /// </summary>
        private void LinkMaiPhotoCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LinkMicPhotoCtrl linkMicPhotoCtrl = sender as LinkMicPhotoCtrl;
                if (linkMicPhotoCtrl == null)
                {
                    return;
                }

                ZENTERIX.LMPresenterInfo presenterInfo = linkMicPhotoCtrl.Tag as ZENTERIX.LMPresenterInfo;
                if (presenterInfo == null)
                {
                    return;
                }

                CenterInfo.Instance().SwitchRoom(presenterInfo.lUid, presenterInfo.lChannelId, presenterInfo.lSubChannelId, "");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same flow as the link-mic photo handler, but the sender must be a PKPhotoCtrl and its
        /// Tag a PKPresenterInfo from the Model namespace.
        /// </summary>
        private void PKPhotoCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PKPhotoCtrl linkMicPhotoCtrl = sender as PKPhotoCtrl;
                if (linkMicPhotoCtrl == null)
                {
                    return;
                }

                PKPresenterInfo presenterInfo = linkMicPhotoCtrl.Tag as PKPresenterInfo;
                if (presenterInfo == null)
                {
                    return;
                }

                CenterInfo.Instance().SwitchRoom(presenterInfo.lUid, presenterInfo.lChannelId, presenterInfo.lSubChannelId, "");
            }
            catch (Exception)
            {
            }
        }
    }
}
