/*
 * Slides a banner item for a TreasurePropertyModel across a canvas and lets a click switch to the
 * room given by the model's lPid. The model comes from the constructor rather than from
 * DataContext. CanJumpToOtherRoom decides both the cursor chosen during InitItemLayout and whether
 * a click does anything. As in the sibling items, InitItemLayout builds a Canvas.Left slide once,
 * BeginAnimation plays it, and completion stops it and calls back with this control.
 */
using Zenterix.MsgBus;
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Layout
{
    /// <summary>
    /// TreasurePropertyLayout.xaml 的交互逻辑
    /// </summary>
    public partial class TreasurePropertyLayout : UserControl, HorseRaceItemBase
    {
        // 动画板
        private Storyboard sBoard;
        private Action<UserControl> AniFinishedAct;
        /// <summary>
        /// Set only by the constructor; a null model disables jumping.
        /// </summary>
        private TreasurePropertyModel modelObj;

        public TreasurePropertyLayout(TreasurePropertyModel model)
        {
            this.InitializeComponent();
            this.modelObj = model;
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

                this.AniFinishedAct = callBack;

                Canvas.SetTop(this, 6);

                this.sBoard = new Storyboard();

                var transAnim = new DoubleAnimation();
                transAnim.From = from;
                transAnim.To = to;
                transAnim.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(duration));
                transAnim.Completed += new EventHandler(this.TransAnim_Completed);

                Storyboard.SetTarget(transAnim, this);
                Storyboard.SetTargetProperty(transAnim, new PropertyPath(Canvas.LeftProperty));

                this.sBoard.Children.Add(transAnim);

                // The cursor reflects the state at init time only; the click handler checks again
                // before switching.
                this.Cursor = CanJumpToOtherRoom() ? Cursors.Hand : Cursors.Arrow;

                return this;
            }
            catch
            {
            }

            return null;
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

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (modelObj == null || !CanJumpToOtherRoom()) return;

                // Any exception from the switch is swallowed by the empty catch.
                DispatcherProxy.SwitchRoom(true, modelObj.lPid);
            }
            catch { ;}
        }

        /// <summary>
        /// Returns false for a missing model, an lPid of 0, an lPid equal to the current room pid,
        /// or while the anchor start-live flag is set; any exception also gives false.
        /// </summary>
        private bool CanJumpToOtherRoom()
        {
            try
            {
                if (modelObj == null) return false;
                var lPid = modelObj.lPid;

                if (lPid == 0 || CenterInfo.Instance.lRoomPid == lPid || CenterInfo.Instance.AnchorState.bAnchorStartLive)
                {
                    return false;
                }

                return true;
            }
            catch { ;}

            return false;
        }
    }
}
