/*
 * Confirms removing the VFans badge from a user. Initialize stores the uid, nickname and a view
 * model before the window is shown, and Window_Loaded puts the nickname on screen. The OK button
 * sends a VFansInfoModel with operate code 0 and zero effect days through
 * ToolBarViewModel.Instance, then closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.MsgBox.Option;
using BelvaTra.UILibrary;
using Zenterix.RoomInteractive.Model;
using Zenterix.RoomInteractive.Ui;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    public partial class UnSetVFansWnd : Window
    {
        public UnSetVFansWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true; //影响性能，但能解决容器内单行文本间隙不均匀问题
        }

        /// <summary>
        /// Acts only as a gate in OKbtn_Click; the request uses ToolBarViewModel.Instance rather
        /// than this reference.
        /// </summary>
        private ToolBarViewModel chatViewModel;
        private long lFansUid { get; set; }
        private string sFansNickName { get; set; } = "";

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// DragMove runs only while the left button is still pressed, so the window can be dragged
        /// by any area that does not handle the click.
        /// </summary>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        public void Initialize(long uid, string nickName, ToolBarViewModel _chatViewModel)
        {
            try
            {
                this.chatViewModel = _chatViewModel;
                lFansUid = uid;
                sFansNickName = nickName;
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                UserName.Text = this.sFansNickName;
            }
            catch (Exception)
            {

            }
        }

        private void OKbtn_Click(object sender, RoutedEventArgs e)
        {
            try 
            {
                // With no view model passed to Initialize, nothing is sent, yet the window still
                // closes.
                if(this.chatViewModel != null)
                {
                    VFansInfoModel model = new VFansInfoModel();   
                    model.lUid = this.lFansUid;
                    // Operate 0 here pairs with operate 1 in SetVFansWnd, and effect days are
                    // fixed at 0 for this operation.
                    model.iOperate = 0;
                    model.iEffectDay = 0;
                    ToolBarViewModel.Instance.SetBadgeVFansReq(model);
                }
                this.Close();
            }
            catch (Exception)
            {
            }
        }
    }
} 
