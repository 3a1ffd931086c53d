/*
 * A banner item for a TreasurePropertyModel passed to its constructor. InitItemLayout builds a
 * storyboard that slides the control along Canvas.Left, and BeginAnimation starts it. On
 * completion the storyboard is stopped and the control is passed to the stored callback. The model
 * held in modelObj, not DataContext, decides whether a left click posts a PlayVideo message for
 * its room, and the same test picks the hand or arrow cursor.
 */
namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp {
	using Zenterix.MessageBus;
	using Zenterix.MessageBus.CmdLog;
	using Zenterix.MessageBus.CmdVideo;
	using Zenterix.WatchFrame.GiftWorldBanner.Model;
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media.Animation;
	using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
	using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Factory;

	public partial class TreasurePropertyLayout : UserControl, HorseRaceItemInter {
		Storyboard sBoard = null;
		Action<UserControl> AniFinishedAct;
		TreasurePropertyModel modelObj;
		public TreasurePropertyLayout(TreasurePropertyModel model) {
			InitializeComponent();
			modelObj = model;
		}
		public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack) {
			try {
				if(sBoard != null) {
					return this;
				}

				AniFinishedAct = callBack;
				Canvas.SetTop(this, 6);
				sBoard = new Storyboard();
				DoubleAnimation translateAnimation = new DoubleAnimation();
				translateAnimation.From = from;
				translateAnimation.To = to;
				translateAnimation.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(duration));
				translateAnimation.Completed += new EventHandler(TransAnim_Completed);
				Storyboard.SetTarget(translateAnimation, this);
				Storyboard.SetTargetProperty(translateAnimation, new PropertyPath(Canvas.LeftProperty));
				sBoard.Children.Add(translateAnimation);
				// The cursor reflects the room check at this moment, while a click runs the check
				// again, so the two can differ if the current room changes later.
				this.Cursor = CanJumpToOtherRoom() ? Cursors.Hand : Cursors.Arrow;
				return this;
			} catch(Exception) {
			}
			return null;
		}
		bool CanJumpToOtherRoom() {
			try {
				if(modelObj == null) {
					return false;
				}
				long pid = modelObj.lPid;

				// For example, pid 0 or below gives false, a pid equal to lRoomPid gives false,
				// and any other positive pid gives true.
				if(pid <= 0) {
					return false;
				}
				if(pid == global::MsgBus.CenterInfo.Instance().lRoomPid) {
					return false;
				}
				return true;
			} catch {
			}
			return false;
		}
		private void TransAnim_Completed(object sender, EventArgs e) {
			try {
				if(sBoard != null) {
					sBoard.Stop();
				}
				if(AniFinishedAct != null) {
					AniFinishedAct(this);
				}
			} catch(Exception) {
			}
		}

		public bool BeginAnimation() {
			try {
				if(sBoard == null) {
					return false;
				}
				sBoard.Begin();
				return true;
			} catch(Exception) {
			}
			return false;
		}

		private void Grid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			try {
				if(modelObj == null) {
					return;
				}
				if(!CanJumpToOtherRoom()) {
					return;
				}
				PlayVideo vl = new PlayVideo();
				vl.lTid = modelObj.lTid;
				vl.lSid = modelObj.lSid;
				vl.lPid = modelObj.lPid;
				CommImpl.Impl.PostMessage(vl);
			} catch(Exception) {
			}
		}
	}
}
