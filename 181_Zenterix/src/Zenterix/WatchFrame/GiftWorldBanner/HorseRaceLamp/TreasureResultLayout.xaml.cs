/*
 * A banner item for treasure results that only slides. InitItemLayout records the callback, places
 * the control 6 units from the canvas top and builds a storyboard that moves Canvas.Left over
 * duration seconds. BeginAnimation returns false until that has happened. When the slide
 * completes, the storyboard is stopped so Canvas.Left is no longer held, and then the callback
 * receives the control.
 */
namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp {
	using Zenterix.MessageBus;
	using Zenterix.MessageBus.CmdVideo;
	using Zenterix.WatchFrame.GiftWorldBanner.Model;
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
	using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Factory;
	using Zenterix.MessageBus.CmdLog;

	public partial class TreasureResultLayout : UserControl, HorseRaceItemInter {
		Storyboard sBoard = null;
		Action<UserControl> AniFinishedAct;
		public TreasureResultLayout() {
			InitializeComponent();
		}
		public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack) {
			try {
				// A second call returns the same control and keeps the first callback and
				// animation values.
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

				return this;
			} catch(Exception) {
			}
			return null;
		}

		/// <summary>
		/// Runs once the slide animation finishes. Stopping first means the callback sees the
		/// control without the animated position applied.
		/// </summary>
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

	}
}
