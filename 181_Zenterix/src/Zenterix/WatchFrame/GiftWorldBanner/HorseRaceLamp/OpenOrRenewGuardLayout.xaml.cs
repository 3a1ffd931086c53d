/*
 * A banner item for a guard model that only slides. InitItemLayout builds a one-animation
 * storyboard that moves Canvas.Left from one value to another over the given seconds, and
 * BeginAnimation starts it. When the slide ends, the storyboard is stopped and the stored callback
 * receives the control. Unlike the noble layouts, it checks no model, so it is prepared whatever
 * DataContext holds.
 */
namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp {
	using Zenterix.MessageBus;
	using Zenterix.WatchFrame.GiftWorldBanner.Model;
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
	using Zenterix.Converter;
	using Zenterix.MessageBus.CmdVideo;

	public partial class OpenOrRenewGuardLayout : UserControl, HorseRaceItemInter {
		Storyboard sBoard = null;
		Action<UserControl> AniFinishedAct;
		public OpenOrRenewGuardLayout() {
			InitializeComponent();
		}

		public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack) {
			try {
				// Repeated calls keep the first storyboard and the first callback, and ignore new
				// from, to and duration values.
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


		public bool BeginAnimation() {
			try {
				if(sBoard == null) {
					return false;
				}
				sBoard.Begin();
				return true;
			} catch(Exception ) {
			}
			return false;
		}

		/// <summary>
		/// Runs when the translate animation completes, after duration seconds, and only then is
		/// the caller's callback invoked.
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
	}
}
