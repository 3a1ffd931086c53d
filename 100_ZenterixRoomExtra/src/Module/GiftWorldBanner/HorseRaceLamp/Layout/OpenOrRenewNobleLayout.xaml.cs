/*
 * Slides a banner item across a canvas for a NobleModel whose level is 4 to 6, restyling it first
 * when DataType is 0, and lets a click switch to the room given by the model's lPid.
 * InitItemLayout validates the model, applies the level-specific images, then builds a single
 * Canvas.Left slide. BeginAnimation plays the slide; on completion the storyboard is stopped and
 * the callback receives this control. A click switches rooms only for attribute type 66, when lPid
 * is nonzero, differs from the current room and the anchor start-live flag is unset.
 */
using Zenterix.MsgBus;
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model;
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Layout
{
    /// <summary>
    ///OpenOrRenewNobleLayout.xaml 的交互逻辑
    /// </summary>
    public partial class OpenOrRenewNobleLayout : UserControl, HorseRaceItemBase
    {
        // 动画板
        private Storyboard sBoard;
        private Action<UserControl> AniFinishedAct;

        public OpenOrRenewNobleLayout()
        {
            this.InitializeComponent();
        }
        #region HorseRaceItemBase 接口实现

        /// <summary>播放动画</summary>
        public bool BeginAnimation()
        {
            try
            {
                if (this.sBoard == null)
                {
                    return false;
                }

                this.sBoard.Begin();
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>更具指定的入口和出口，初始化动画</summary>
        public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack)
        {
            try
            {
                if (this.sBoard != null)
                {
                    return this;
                }

                var tModel = this.DataContext as NobleModel;
                // Only levels 4, 5 and 6 pass; level 3 or 7 returns null and leaves sBoard unset.
                if (null == tModel || null == tModel.tNobleLevel || tModel.tNobleLevel.iNobleLevel <= 3 || tModel.tNobleLevel.iNobleLevel > 6)
                {
                    return null;
                }

                this.AniFinishedAct = callBack;

                Canvas.SetTop(this, 6);

                // 更新座驾、守护皇冠图片以及背景图片
                if (0 == tModel.DataType)
                {
                    this.UpdateOpenNobleUI(tModel);
                }

                this.sBoard = new Storyboard();

                var transAnim = new DoubleAnimation();
                transAnim.From = from;
                transAnim.To = to;
                transAnim.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(duration));
                transAnim.Completed += new EventHandler(this.TransAnim_Completed);

                Storyboard.SetTarget(transAnim, this);
                Storyboard.SetTargetProperty(transAnim, new PropertyPath(Canvas.LeftProperty));

                this.sBoard.Children.Add(transAnim);

                return this;
            }
            catch
            {
            }

            return null;
        }

        private void UpdateOpenNobleUI(NobleModel model)
        {
            try
            {
                // 判断是否为守护模式
                bool IsGod = (model.tNobleLevel.iAttrType == 66);

                // 为守护时设置守护照片，为贵族时修改贵族头衔的位置
                var tMargin = this.tbNoble.Margin;
                // Margin is a Thickness struct, so the local copy is edited and assigned back
                // below; changing the copy alone would not move the text.
                if (IsGod)
                {
                    tMargin.Right = 10;
                    this.gdWorship.Visibility = Visibility.Visible;
                    // The hand cursor is set only for the attribute type that the click handler
                    // accepts.
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    tMargin.Right = 20;
                    this.gdWorship.Visibility = Visibility.Collapsed;
                    this.Cursor = Cursors.Arrow;
                }
                this.tbNoble.Margin = tMargin;

                string strGuardLevel = model.tNobleLevel.iNobleLevel.ToString();
                if (IsGod)
                {
                    strGuardLevel = "chaoshen";
                }

                // The folder is the level number or chaoshen; for example, level 5 loads
                // OpenNoble/5/1.png, 2.png and 3.png.
                string strPath = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/HorseRaceLamp/OpenNoble/" + strGuardLevel + "/";

                this.OpenBk_1.Source = new BitmapImage(new Uri(strPath + "1.png"));
                this.OpenBk_2.Source = new BitmapImage(new Uri(strPath + "2.png"));
                this.OpenBk_3.Source = new BitmapImage(new Uri(strPath + "3.png"));
            }
            catch
            {
            }
        }

        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (null != this.sBoard)
                {
                    this.sBoard.Stop();
                }

                this.AniFinishedAct?.Invoke(this);
            }
            catch
            {
            }
        }

        #endregion

        #region 事件处理

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var tModel = this.DataContext as NobleModel;
            if (null == tModel || null == tModel.tNobleLevel)
            {
                return;
            }

            // No switch happens when the type is not 66, lPid is 0, lPid is already the current
            // room's pid, or the anchor start-live flag is set.
            if (tModel.tNobleLevel.iAttrType != 66 || tModel.lPid == 0 ||
                tModel.lPid == CenterInfo.Instance.lRoomPid || CenterInfo.Instance.AnchorState.bAnchorStartLive)
            {
                return;
            }

            DispatcherProxy.SwitchRoom(true, tModel.lPid);

            // The switch is logged after it is requested, with the model's pid, tid and sid.
            var tmpString = string.Format("Enter God live pid:{0}, tid{1}, sid:{2}", tModel.lPid, tModel.lTid, tModel.lSid);
            Logging.Impl.Info(tmpString);
        }

        #endregion
    }
}
