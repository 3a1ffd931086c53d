/*
 * Dialog that either mutes the author of a barrage message or reports it, depending on the mode
 * passed in. The caller must run Initialize before the window loads, because Window_Loaded copies
 * the stored nick, text and mode into the UI and hides the duration choices in report mode. The
 * duration radios update ForbidTime. OkButton_Click sends a mute or a report request through
 * ToolBarViewModel and then closes the window.
 */
using System;
using System.Windows;

namespace Zenterix.RoomInteractive.Module.ToolBar.RoomMgr
{
    /// <summary>
    /// BarrageAgainstWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageAgainstWindow : Window
    {
        #region 处理逻辑

        private long ForbidUid = 0;
        private string ForbidNick = "";
        private string SpeakContent = "";
        /// <summary>
        /// Default duration. It is the same value that ThirtMinRadio selects, so muting without
        /// touching any radio uses that option.
        /// </summary>
        private int ForbidTime = 0x0708;

        ///显示的模式，0:禁言  1:举报
        int ShowModel = 0;

        /// <summary>
        /// 判读是否为超管
        /// </summary>
        private bool IsSupperMgr = false;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public BarrageAgainstWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the values; nothing is displayed until Window_Loaded runs. Any nonzero model
        /// is treated as report mode.
        /// </summary>
        public void Initialize(long uid,string nick,string speak,int model,bool supperMgr = false)
        {
            try
            {
                this.ForbidUid = uid;
                this.ForbidNick = nick;
                this.SpeakContent = speak;
                this.ShowModel = model;
                this.IsSupperMgr = supperMgr;
            }
            catch (Exception){}
        }

        /// <summary>
        /// 刷新数据信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.FirstNickTB.Text = string.Format("{0}:",this.ForbidNick);
                this.SpeakTB.Text = this.SpeakContent;
                // In report mode the title changes and the duration label and radios are hidden,
                // since ReqAgainst takes no duration.
                if(this.ShowModel != 0)
                {
                    this.TitleLabel.Content = "举报弹幕";
                    this.TimeLabel.Visibility = Visibility.Collapsed;
                    this.RadioLayout.Visibility = Visibility.Collapsed;
                }
                // The ForeverRadio choice is offered only to super managers and is hidden for
                // everyone else.
                this.ForeverRadio.Visibility = this.IsSupperMgr ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception){}
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception){}
        }

        /// <summary>
        /// 禁言时间选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FobidTimeRadio_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shared handler for every duration radio. The choice is read from the sender's
                // Name, so a name that matches none of the branches leaves ForbidTime unchanged.
                Ui.ImageTextRadio IRTControl = sender as Ui.ImageTextRadio;
                if (IRTControl == null)
                    return;

                if(IRTControl.Name == "ThirtMinRadio")
                {
                    this.ForbidTime = 0x0708;
                }
                else if (IRTControl.Name == "OneDayRadio")
                {
                    this.ForbidTime = 0x015180;
                }
                else if (IRTControl.Name == "ThreeDayRadio")
                {
                    this.ForbidTime = 0x03F480;
                }
                else if (IRTControl.Name == "SevenDayRadio")
                {
                    this.ForbidTime = 0x093A80;
                }
                else if (IRTControl.Name == "ForeverRadio")
                {
                    this.ForbidTime = 0x12CC0300;
                }
            }
            catch { }
        }

        /// <summary>
        /// 禁言按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mode 0 mutes the user for the selected ForbidTime. Any other mode reports the
                // user id, nick and message text instead.
                if(this.ShowModel == 0)
                {
                    ToolBarViewModel.Instance.ReqMuteRoomUserAsync(
                        this.ForbidUid,
                        this.SpeakContent,
                        this.ForbidTime,
                        ZENTERIX.EMutedAction.svr_muted,
                        1,
                        "");
                }
                else
                {
                    ToolBarViewModel.Instance.ReqAgainst(this.ForbidUid,this.ForbidNick,this.SpeakContent);
                }
                // The window closes as soon as the request is issued, without waiting for any
                // reply.
                this.Close();
            }
            catch (Exception){}
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancelling closes the window without sending any request.
                this.Close();
            }
            catch (Exception){}
        }


    }
}
