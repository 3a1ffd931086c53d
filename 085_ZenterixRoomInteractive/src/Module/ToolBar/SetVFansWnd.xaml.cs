/*
 * Confirms granting the VFans badge to a user for a chosen duration. A caller calls Initialize
 * with the user's uid and nickname, a view model and the current and maximum counts, then shows
 * the window; Window_Loaded copies those values into the labels. The duration radios set SetDay.
 * The OK button then builds a VFansInfoModel with operate code 1 and that duration, sends it
 * through ToolBarViewModel.Instance, and closes the window.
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
    public partial class SetVFansWnd : Window
    {
        public SetVFansWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true; //影响性能，但能解决容器内单行文本间隙不均匀问题
        }

        /// <summary>
        /// Only tested for null in OKbtn_Click; the request itself goes through
        /// ToolBarViewModel.Instance.
        /// </summary>
        private ToolBarViewModel chatViewModel;
        private long lFansUid { get; set; }
        private string sFansNickName { get; set; } = "";
        /// <summary>
        /// Number of days the badge lasts. It stays 0 until a duration radio is checked, and -1
        /// stands for the forever option.
        /// </summary>
        private int SetDay { get; set; }
        private int curCount { get; set; }
        private int maxCount { get; set; }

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

        public void Initialize(long uid, string nickName, ToolBarViewModel _chatViewModel, int _curCount, int _maxCount)
        {
            try
            {
                this.chatViewModel = _chatViewModel;
                lFansUid = uid;
                sFansNickName = nickName;
                this.curCount = _curCount;
                this.maxCount = _maxCount;
            }
            catch (Exception)
            {
            }
        }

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
        //时长选择
        private void SetDay_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The pattern match skips senders that are not ImageTextRadio, and an unrecognised
                // Name leaves SetDay unchanged.
                if (sender is ImageTextRadio curRadio)
                {
                    if(curRadio.Name == "ThirtyDayRadio")
                    {
                        this.SetDay = 30;
                    }
                    else if(curRadio.Name == "NinetyDayRadio")
                    {
                        this.SetDay = 90;
                    }
                    else if(curRadio.Name == "ForeverRadio")
                    {
                        this.SetDay = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        //点击后设置
        private void OKbtn_Click(object sender, RoutedEventArgs e)
        {
            try 
            {
                // Without a view model from Initialize, no request is made, but the window still
                // closes.
                if(this.chatViewModel != null)
                {
                    VFansInfoModel model = new VFansInfoModel();   
                    model.lUid = this.lFansUid;
                    model.iOperate = 1;
                    // Sent as is: 30, 90, -1 for forever, or 0 if no radio was checked.
                    model.iEffectDay = SetDay;
                    ToolBarViewModel.Instance.SetBadgeVFansReq(model);
                }
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // curCount and maxCount are only displayed here; this window does not check the
                // count against the limit.
                this.CurCountLabel.Content = this.curCount.ToString();
                this.MaxCountLabel.Content = this.maxCount.ToString();
                UserName.Text = this.sFansNickName;
            }
            catch (Exception)
            {

            }
        }
    }
} 
