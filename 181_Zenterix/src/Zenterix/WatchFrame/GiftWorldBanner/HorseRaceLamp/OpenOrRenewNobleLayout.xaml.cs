/*
 * A banner item for a NobleModel that opens or renews a noble level. InitItemLayout checks the
 * level, restyles the item when DataType is 0, and builds a storyboard that slides the control
 * along Canvas.Left. BeginAnimation starts it, and on completion the storyboard is stopped and the
 * control is passed to the stored callback. For models with iAttrType 66, the item shows gdWorship
 * and a hand cursor, and a left click posts a PlayVideo message and a log for the model's room
 * unless it is the current room.
 */
namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp {
	using Zenterix.MessageBus;
	using Zenterix.MessageBus.CmdLog;
	using Zenterix.MessageBus.CmdVideo;
	using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
	using Zenterix.WatchFrame.GiftWorldBanner.Model;
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media.Animation;
	using System.Windows.Media.Imaging;

	public partial class OpenOrRenewNobleLayout : UserControl, HorseRaceItemInter {
		Storyboard sBoard = null;
		Action<UserControl> AniFinishedAct;
		public OpenOrRenewNobleLayout() {
			InitializeComponent();
		}
		public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack) {
			try {
				if(sBoard != null) {
					return this;
				}
				NobleModel model = this.DataContext as NobleModel;
				if(model == null || model.tNobleLevel == null) {
					return null;
				}
				// Levels outside 4 to 6 return null, and no storyboard is built.
				if(model.tNobleLevel.iNobleLevel <= 3 || model.tNobleLevel.iNobleLevel > 6) {
					return null;
				}

				AniFinishedAct = callBack;
				Canvas.SetTop(this, 6);
				// Only DataType 0 swaps the images and margin. Other values leave these elements
				// as they are.
				if(model.DataType == 0) {
					UpdateOpenNobleUI(model);
				}



				sBoard = new Storyboard();
				DoubleAnimation translateAnimation = new DoubleAnimation();
				translateAnimation.From = from;
				translateAnimation.To = to;
				translateAnimation.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(duration));
				translateAnimation.Completed += new EventHandler(TransAnim_Completed);
				Storyboard.SetTarget(translateAnimation, this);
				Storyboard.SetTargetProperty(translateAnimation, new PropertyPath(Canvas.LeftProperty));
				sBoard.Children.Add(translateAnimation);

				return this;
			} catch(Exception) {
			}
			return null;
		}
		void UpdateOpenNobleUI(NobleModel model) {
			try {
				bool bIsGod = (model.tNobleLevel.iAttrType == 66);
				// Thickness is a struct, so the copy is edited and then written back to apply the
				// new right margin.
				Thickness oNoble_margin = tbNoble.Margin;
				if(bIsGod) {
					oNoble_margin.Right = 10;
					gdWorship.Visibility = Visibility.Visible;
					this.Cursor = Cursors.Hand;
				} else {
					oNoble_margin.Right = 20;
					gdWorship.Visibility = Visibility.Collapsed;
					this.Cursor = Cursors.Arrow;
				}
				tbNoble.Margin = oNoble_margin;
				// Images come from a folder named after the level. For example, level 5 uses
				// folder 5 with 1.png, 2.png and 3.png, while iAttrType 66 uses chaoshen whatever
				// the level.
				string strFolderName = model.tNobleLevel.iNobleLevel.ToString();
				if(bIsGod) {
					strFolderName = "chaoshen";
				}
				string strImagePath = "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/OpenNoble/" + strFolderName + "/";
				OpenBk_1.Source = new BitmapImage(new Uri(strImagePath + "1.png"));
				OpenBk_2.Source = new BitmapImage(new Uri(strImagePath + "2.png"));
				OpenBk_3.Source = new BitmapImage(new Uri(strImagePath + "3.png"));
			} catch {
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
		/// <summary>
		/// 点击全服喇叭引导至追梦天神主播间
		/// </summary>
		private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			try {
				NobleModel model = this.DataContext as NobleModel;
				if(model == null || model.tNobleLevel == null) {
					return;
				}
				bool bIsGod = (model.tNobleLevel.iAttrType == 66);
				HorseRaceViewModel.Instance();
				if(!bIsGod) {
					return;
				}
				// A zero pid, or the pid of the room already being watched, ends the click, so no
				// message is sent for the current room.
				if(model.lPid == 0) {
					return;
				}
				if(model.lPid == global::MsgBus.CenterInfo.Instance().lRoomPid) {
					return;
				}
				PlayVideo vl = new PlayVideo();
				vl.lTid = model.lTid;
				vl.lSid = model.lSid;
				vl.lPid = model.lPid;
				CommImpl.Impl.PostMessage(vl);

				TafLog log = new TafLog(string.Format("Enter God live pid:{0}, tid{1}, sid:{2}", model.lPid, model.lTid, model.lSid), false);
				CommImpl.Impl.PostMessage(log);
			} catch {
			}
		}
	}
}
