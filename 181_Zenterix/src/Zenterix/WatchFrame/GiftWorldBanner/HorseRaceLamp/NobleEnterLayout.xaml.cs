/*
 * Builds a banner item for a noble entry. A storyboard slides the control along Canvas.Left while
 * two frame animations swap the logo and background images. InitItemLayout must run after
 * DataContext holds a NobleEnterModel and before BeginAnimation; it fills sBoard once, and later
 * calls return the same control unchanged. Logo frames come from a custom pet folder in the temp
 * cache when the model names one, otherwise from HorseRaceViewModel, which also supplies the
 * background frames. When the slide completes, the storyboard is stopped and the callback passed
 * to InitItemLayout receives the control.
 */
namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp {
	using Zenterix.MessageBus;
	using Zenterix.MessageBus.CmdVideo;
	using Zenterix.WatchFrame.GiftWorldBanner.Model;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Media.Animation;
	using System.Windows.Media.Imaging;
	using System.Windows.Shapes;
	using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
	using Zenterix.Converter.Interface;
	using Zenterix.Converter;
	using System.Linq.Expressions;
	using System.Windows.Media.Effects;

	public partial class NobleEnterLayout : UserControl, HorseRaceItemInter {
		/// <summary>
		/// InitItemLayout builds this once. A non-null value marks the item as ready and is the
		/// only thing BeginAnimation checks.
		/// </summary>
		Storyboard sBoard = null;
		Action<UserControl> AniFinishedAct;
		public NobleEnterLayout() {
			InitializeComponent();
		}
		public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack) {
			try {
				if(sBoard != null) {
					return this;
				}
				NobleEnterModel model = this.DataContext as NobleEnterModel;
				if(model == null || model.tNobleLevel == null) {
					return null;
				}
				// Only noble levels 4, 5 and 6 get an entry banner. Any other level returns null
				// and leaves sBoard null, so BeginAnimation will return false.
				if(model.tNobleLevel.iNobleLevel <= 3 || model.tNobleLevel.iNobleLevel > 6) {
					return null;
				}

				AniFinishedAct = callBack;
				// Places this item 12 units above the canvas top, while the other layouts here use
				// 6 below it.
				Canvas.SetTop(this, -12);
				DoubleAnimation transAnimation = CreateTranslateAnim(from, to, duration);
				if(transAnimation == null) {
					return null;
				}
				// The same level draws a separate set of logo and background frames when iAttrType
				// is 66.
				bool bIsGod = (model.tNobleLevel.iAttrType == 66);
				ObjectAnimationUsingKeyFrames animationLogo = CreateLogoAnim(model.tNobleLevel.iNobleLevel, bIsGod, duration, model.iDiyPetId);
				if(animationLogo == null) {
					return null;
				}
				ObjectAnimationUsingKeyFrames animationBk = CreateBkAnim(model.tNobleLevel.iNobleLevel, bIsGod, duration);
				if(animationBk == null) {
					return null;
				}
				// All three animations must exist before the storyboard is created. A null from
				// any builder returns before sBoard is set, so a later call tries again.
				sBoard = new Storyboard();
				sBoard.Children.Add(animationLogo);
				sBoard.Children.Add(animationBk);
				sBoard.Children.Add(transAnimation);
				return this;
			} catch {
			}
			return null;
		}
		DoubleAnimation CreateTranslateAnim(double from, double to, double duration) {
			try {
				DoubleAnimation transAnimation = new DoubleAnimation {
					From = from,
					To = to,
					Duration = new System.Windows.Duration(TimeSpan.FromSeconds(duration))
				};
				transAnimation.Completed += new EventHandler(TransAnim_Completed);
				Storyboard.SetTarget(transAnimation, this);
				Storyboard.SetTargetProperty(transAnimation, new PropertyPath(Canvas.LeftProperty));
				return transAnimation;
			} catch {
			}
			return null;
		}

		ObjectAnimationUsingKeyFrames CreateLogoAnim(int nobleLevel, bool bIsGod, double duration, int iDiyId) {
			try {
				ObjectAnimationUsingKeyFrames speedEffectLogoAnimation = new ObjectAnimationUsingKeyFrames();
				// A time-based RepeatBehavior loops the frame sequence until duration seconds
				// pass, so the logo keeps cycling for as long as the slide runs.
				speedEffectLogoAnimation.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));
				Storyboard.SetTargetProperty(speedEffectLogoAnimation, new PropertyPath("Source"));
				Storyboard.SetTarget(speedEffectLogoAnimation, logoImage);

				List<BitmapImage> lstFrameData = null;
				int i = 0;
				// Frames are 80 ms apart by default. For example, 10 frames get key times 0, 80, …
				// 720 ms before the sequence repeats.
				int iDurationPer = 80;
				if(iDiyId > 0) {
					/*
					 *Diy Level 
					 */
					lstFrameData = GetDiyPetImages(iDiyId);
				} 
				// Falls back to the system frames when no custom pet id was given or its folder
				// yielded no images. Only this system path slows level 4 to 100 ms per frame.
				if(lstFrameData == null || lstFrameData.Count <= 0) {
					/*
					 * Sys Level
					 */
					lstFrameData = HorseRaceViewModel.Instance().GetNobleEnterLogoImageFrames(nobleLevel, bIsGod);
					if(lstFrameData == null || lstFrameData.Count == 0) {
						return null;
					}
					if(nobleLevel == 4) {
						iDurationPer = 100;
					}
				}
				foreach(BitmapImage bmp in lstFrameData) {
					DiscreteObjectKeyFrame frame1 = new DiscreteObjectKeyFrame();
					frame1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(i * iDurationPer));
					frame1.Value = bmp;
					speedEffectLogoAnimation.KeyFrames.Add(frame1);
					i++;
				}

				return speedEffectLogoAnimation;
			} catch {
			}
			return null;
		}
		/// <summary>
		/// 获取自定义宠物的入场动画
		/// </summary>
		/// <param name="iDiyId">宠物id</param>
		/// <returns>宠物资源的入场动画</returns>
		List<BitmapImage> GetDiyPetImages(int iDiyId) {
			// Returns an empty list, never null, when there is no cache key, the folder is missing
			// or nothing loads. Frames loaded before an exception are kept.
			List<BitmapImage> lstFrameData = new List<BitmapImage>();
			try {
				// The folder sits under the user's temp directory and is keyed by the value from
				// GetCommonResPackageMd5(1) and then the pet id, with an enter_anim subfolder.
				string resServerPath = PropertyImpl.GetCommonResPackageMd5(1);
				if(!string.IsNullOrEmpty(resServerPath)) {
					 string localPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "zenterix_pc\\Cache\\CommonRes\\Pet\\Res");
					 localPath = String.Format("{0}\\{1}\\{2}\\enter_anim", localPath, resServerPath, iDiyId);
					 if(!System.IO.Directory.Exists(localPath)) {
						return lstFrameData;
					 }
					 System.IO.DirectoryInfo dirPack = new System.IO.DirectoryInfo(localPath);
					 if(dirPack == null) {
						 return lstFrameData;
					 }
					 // Frames keep the order in which GetFiles lists them. Only the listed image
					 // extensions are used, compared in lower case.
					 foreach(System.IO.FileInfo filePic in dirPack.GetFiles()) {
						 string extension = filePic.Extension.ToLower();
                         if (extension == ".png" || extension == ".bmp" || extension == ".jpg" || extension == ".jpeg" || extension == ".jpe")
                         {
							BitmapImage bmp = new BitmapImage();
							bmp.BeginInit();
							// OnLoad reads the whole file during EndInit, so the bitmap no longer
							// needs the file afterwards.
							bmp.CacheOption = BitmapCacheOption.OnLoad;
							bmp.UriSource = new Uri(filePic.FullName);
							bmp.EndInit();
							lstFrameData.Add(bmp);
						 }
					 }
				}
			} catch {
			}
			return lstFrameData;
		}

		ObjectAnimationUsingKeyFrames CreateBkAnim(int nobleLevel, bool bIsGod, double duration) {
			try {
				ObjectAnimationUsingKeyFrames speedEffectBkAnimation = new ObjectAnimationUsingKeyFrames();
				speedEffectBkAnimation.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));
				Storyboard.SetTargetProperty(speedEffectBkAnimation, new PropertyPath("Source"));
				Storyboard.SetTarget(speedEffectBkAnimation, bkImage);

				List<BitmapImage> lstFrameData = HorseRaceViewModel.Instance().GetNobleEnterBkImageFrames(nobleLevel, bIsGod);
				if(lstFrameData == null || lstFrameData.Count == 0) {
					return null;
				}
				int i = 0;
				foreach(BitmapImage bmp in lstFrameData) {
					DiscreteObjectKeyFrame frame1 = new DiscreteObjectKeyFrame();
					// Background frames are always 100 ms apart, whatever the level.
					frame1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(i * 100));
					frame1.Value = bmp;
					speedEffectBkAnimation.KeyFrames.Add(frame1);
					i++;
				}
				return speedEffectBkAnimation;
			} catch {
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
			} catch {
			}
			return false;
		}

		/// <summary>
		/// Stopping the storyboard releases its hold on Canvas.Left and both image sources before
		/// the callback learns that this item has finished.
		/// </summary>
		private void TransAnim_Completed(object sender, EventArgs e) {
			try {
				if(sBoard != null) {
					sBoard.Stop();
				}
				if(AniFinishedAct != null) {
					AniFinishedAct(this);
				}
			} catch {
			}
		}
	}
}
