/*
 * Shows a small dialog for one fan: Initialize stores the fan's uid, nickname and room
 * ChatViewModel, Window_Loaded copies the nickname into UserName, and the OK button sends a badge
 * request for that uid through the view model and then closes. Initialize has to run before the
 * window loads. If it does not, the name box shows the empty default and OK sends nothing, because
 * the view model is still null. Every handler swallows its own exceptions.
 */
using Zenterix.MessageBus;
using Zenterix.WatchFrame.InteractiveView.Model;
using Zenterix.WatchFrame.InteractiveView.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;


namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// UnSetVFansWnd.xaml 的交互逻辑
    /// </summary>
    public partial class UnSetVFansWnd : Window
    {

        /// <summary>
        /// 粉丝Uid
        /// </summary>
        private long lFansUid { get; set; } = 0;

        /// <summary>
        /// 粉丝昵称
        /// </summary>
        private string sFansNickName { get; set; } = "";

        /// <summary>
        /// 房间context
        /// </summary>
        private Zenterix.WatchFrame.InteractiveView.ViewModel.ChatViewModel chatViewModel;

        /// <summary>
        /// 构造
        /// </summary>
        public UnSetVFansWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 界面方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 界面鼠标响应函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // DragMove throws unless the left button is down, so the state is checked first; a
                // left press on the window then drags it.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="uid">粉丝Uid</param>
        /// <param name="nickName">粉丝昵称</param>
        /// <param name="_chatViewModel">房间context</param>
        public void Initialize(Int64 uid, string nickName, ChatViewModel _chatViewModel)
        {
            try
            {
                chatViewModel = _chatViewModel;

                lFansUid = uid;
                sFansNickName = nickName;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 加载完界面的相应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reads the nickname stored by Initialize, so Initialize must be called before the
                // window is shown.
                UserName.Text = sFansNickName;

                return;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 界面方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKbtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (chatViewModel != null)
                {
                    // The request carries only the stored uid, with iOperate and iEffectDay both
                    // set to 0; every other field keeps the model's defaults.
                    VFansInfoModel vFanInUnset = new VFansInfoModel();
                    vFanInUnset.lUid = lFansUid;
                    vFanInUnset.iOperate = 0;
                    vFanInUnset.iEffectDay = 0;

                    chatViewModel.SetBadgeVFansReq(vFanInUnset);
                }

                // Closes whether or not a request was sent.
                this.Close();
            }
            catch (System.Exception)
            {
            }
        }
    }//end of class


}
