/*
 * Plays a box-opening animation that hands out prizes, drawn by hand in OnRender from frame images
 * and moving gift sprites. Callers pass gifts in through AddSignGiftAnimation or
 * AddGroupGiftAnimation. A group that arrives while the box is busy waits in _waitGiftGroupItem,
 * and single gifts wait in _waitGiftItem. A DispatcherTimer ticking every _refreshTick
 * milliseconds walks _curState through idle (0), shake (1), opening (2), gift show (3) and, on tab
 * 1 only, the grand award (4); each tick ends with InvalidateVisual so OnRender redraws. The
 * control registers itself on the view model taken from DataContext at Loaded, and at Unloaded it
 * clears that link, the timer and all queues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.WatchFrame.ExpressLotteryView.ViewModel;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.ComponentModel;

namespace Zenterix.WatchFrame.ExpressLotteryView
{
	public partial class ExpressBoxControl : UserControl
	{
		/// <summary>
		/// Hooking Loaded and Unloaded here means the view model lookup, image loading and timer
		/// start only when Loaded fires, not in the constructor.
		/// </summary>
		public ExpressBoxControl()
		{
			InitializeComponent();

			Loaded += this.ExpressBoxControl_Loaded;
			Unloaded += this.ExpressBoxControl_UnLoaded;
		}

		~ExpressBoxControl()
		{
		}

		/// <summary>
		/// Undoes Loaded: it stops and drops the timer so no tick runs after removal, empties every
		/// queue and zeroes the view model's box count through ReSetting, then unlinks the control
		/// from the view model. A later Loaded builds a fresh timer.
		/// </summary>
		private void ExpressBoxControl_UnLoaded(object sender, RoutedEventArgs e)
		{
			if (_dispatcherTimer != null)
			{
				_dispatcherTimer.Stop();
				_dispatcherTimer.Tick -= dispatcherTimer_Tick;
				_dispatcherTimer = null;
				ReSetting();
			}
			if (vm != null)
			{
				vm._expressBoxCtrl = null;
			}
		}

		/// <summary>
		/// Any exception here is swallowed and leaves the control without a timer, including the
		/// null view model left by a DataContext of another type.
		/// </summary>
		private void ExpressBoxControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				vm = DataContext as ViewModel.ExpressLotteryViewModel;
				RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);
				// The image lists are static, so frames load once per process and every instance
				// shares them; a null first slot means they are not loaded yet. Each pack URI
				// takes tier 0 for tab 0 or 1 for tab 1, then the state's folder name and the
				// frame number, e.g. tier 1, "bigAward", frame 0.
				if (_norImageList[0] == null)
				{
					for (int index = 0; index < 4; index++)
					{
						_norImageList[index] = new List<BitmapImage>();
						for (int count = 0; count < _norIndexCount[index]; count++)
						{
							string path = string.Format("pack://application:,,,/Zenterix.WatchFrame.ExpressLotteryView;Component/Resources/animation/{0}/{1}/{2}.png", 0, _indexFolderName[index], count);
							_norImageList[index].Add(new BitmapImage(new Uri(path)));
						}
					}
				}
				if (_higImageList[0] == null)
				{
					for (int index = 0; index < 5; index++)
					{
						_higImageList[index] = new List<BitmapImage>();
						for (int count = 0; count < _higIndexCount[index]; count++)
						{
							string path = string.Format("pack://application:,,,/Zenterix.WatchFrame.ExpressLotteryView;Component/Resources/animation/{0}/{1}/{2}.png", 1, _indexFolderName[index], count);
							_higImageList[index].Add(new BitmapImage(new Uri(path)));
						}
					}
				}
				// The view model holds this reference while the control is loaded; Unloaded clears
				// it.
				vm._expressBoxCtrl = this;
				if (_dispatcherTimer == null)
				{
					_dispatcherTimer = new DispatcherTimer();
					_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, _refreshTick);
					_dispatcherTimer.Tick += dispatcherTimer_Tick;
					_dispatcherTimer.Start();
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Wraps one gift in a one-item group so it follows the same idle-or-queue rule as
		/// AddGroupGiftAnimation.
		/// </summary>
		public void AddSignGiftAnimation(int itemType, int itemCount, int iShakeAmout = 0, int curBoxCount = 0)
		{
			List<GiftInfoItem> itemGroup = new List<GiftInfoItem>();
			GiftInfoItem giftMsg = new GiftInfoItem();
			giftMsg.iItemType = itemType;
			giftMsg.iItemCount = itemCount;
			itemGroup.Add(giftMsg);
			AddGroupGiftAnimation(itemGroup, iShakeAmout, curBoxCount);
		}

		/// <summary>
		/// From idle, the group's shake count is applied and its gifts go to AddGiftAnimation at
		/// once. Otherwise the whole group waits with its shake count and box count. curBoxCount is
		/// added to vm.iLeftExpressBox only when the group is queued, and the tick handler takes it
		/// off again when it dequeues the group.
		/// </summary>
		public void AddGroupGiftAnimation(List<GiftInfoItem> giftGroup, int iShakeAmout = 0, int curBoxCount = 0)
		{
			if (giftGroup == null || giftGroup.Count == 0)
			{
				return;
			}
			if (_curState == 0)
			{
				_curShakeCount = 0;
				_curShakeAmout = iShakeAmout;
				for (int i = 0; i < giftGroup.Count; i++)
				{
					AddGiftAnimation(giftGroup.ElementAt(i).iItemType, giftGroup.ElementAt(i).iItemCount);
				}
			}
			else
			{
				// Queued groups are started only by the tick handler, at the end of state 4 or
				// when state 3 runs out of gifts.
				ExpressBoxWaitItem waitItem = new ExpressBoxWaitItem();
				waitItem.giftList = giftGroup;
				waitItem.iShakeAmout = iShakeAmout;
				waitItem.iLeftBoxOpen = curBoxCount;
				this.vm.iLeftExpressBox += curBoxCount;
				_waitGiftGroupItem.Add(waitItem);
			}
		}

		/// <summary>
		/// Item type 99999 is the grand award. On tab 0 it is dropped; on tab 1 it starts state 4
		/// at once from idle, or else waits in _waitGiftItem for state 3 to reach it. Every other
		/// gift waits in _waitGiftItem and, from idle, starts the shake state. Example: from idle
		/// on tab 1 with gifts [99999, 5], the first jumps to state 4 and the second, now seeing
		/// state 4, is only queued.
		/// </summary>
		private void AddGiftAnimation(int itemType, int itemCount)
		{
			if (itemType == 99999 && vm.iTabIndex == 0)
			{
				return;
			}
			if (itemType == 99999 && vm.iTabIndex == 1)
			{
				if (_curState == 0)
				{
					_curState = 4;
					_indexFrame = 0;
				}
				else
				{
					GiftInfoItem giftMsg = new GiftInfoItem();
					giftMsg.iItemType = itemType;
					giftMsg.iItemCount = itemCount;
					_waitGiftItem.Add(giftMsg);
				}
			}
			else
			{
				GiftInfoItem giftMsg = new GiftInfoItem();
				giftMsg.iItemType = itemType;
				giftMsg.iItemCount = itemCount;
				_waitGiftItem.Add(giftMsg);
				if (_curState == 0)
				{
					_curState = 1;
					_indexFrame = 0;
				}
			}
		}

		/// <summary>
		/// Returns to idle and drops all queued gifts, groups and running sprites; vm must be set,
		/// since the box count is zeroed through it. Animation ids restart at 0.
		/// </summary>
		public void ReSetting()
		{
			_curState = 0;
			_indexFrame = 0;
			_animationList.Clear();
			_waitGiftItem.Clear();
			_waitGiftGroupItem.Clear();
			this.vm.iLeftExpressBox = 0;
			_animationId = 0L;
			this.InvalidateVisual();
		}

		/// <summary>
		/// Runs one step of the state machine per tick. A state above 3 on tab 0, or above 4 on tab
		/// 1, falls back to idle. _indexFrame counts ticks within a state cycle, and reaching that
		/// state's tick amount ends the cycle.
		/// </summary>
		private void dispatcherTimer_Tick(object sender, EventArgs e)
		{
			if (_curState < 0 || _curState > (vm.iTabIndex == 1 ? 4 : 3))
			{
				_curState = 0;
			}
			_indexFrame++;
			// With every tick amount at 1, each tick ends a cycle. State 1 moves to 2 only after
			// _curShakeCount exceeds _curShakeAmout, so it plays _curShakeAmout + 1 cycles: with 3
			// it shakes four times. State 2 moves to 3 after one cycle, while states 0 and 3 just
			// restart their cycle here.
			if (_indexFrame == (vm.iTabIndex == 1 ? _higTickAmont[_curState] : _norTickAmont[_curState]))
			{
				if (_curState == 1)
				{
					_curShakeCount++;
					if (_curShakeCount > _curShakeAmout)
					{
						_curShakeCount = 0;
						_curState++;
					}
				}
				else if (_curState == 2)
				{
					_curState++;
				}
				else if (_curState == 4)
				{
					// A queued group led by a grand award goes back through AddGiftAnimation from
					// idle: it replays state 4 on the premium tab and is dropped on the normal
					// one. All its items are passed on. With nothing queued the box shows the
					// queued prizes, else goes idle.
					if (_waitGiftGroupItem.Count > 0 && _waitGiftGroupItem.ElementAt(0).giftList.Count > 0)
					{
						if (_waitGiftGroupItem.ElementAt(0).giftList.ElementAt(0).iItemType == 99999)
						{
							_curState = 0;
							var itemList = _waitGiftGroupItem.ElementAt(0).giftList;
							for (int i = 0; i < itemList.Count; i++)
							{
								AddGiftAnimation(itemList.ElementAt(i).iItemType, itemList.ElementAt(i).iItemCount);
							}
							this.vm.iLeftExpressBox -= _waitGiftGroupItem.ElementAt(0).iLeftBoxOpen;
							_waitGiftGroupItem.RemoveAt(0);
						}
						else
						{
							// Setting state 1 before feeding the items makes AddGiftAnimation
							// queue them in _waitGiftItem instead of changing state. The group's
							// box count comes off vm.iLeftExpressBox as it starts.
							_curState = 1;
							_indexFrame = 0;
							_curShakeCount = 0;
							_curShakeAmout = _waitGiftGroupItem.ElementAt( 0 ).iShakeAmout;
							var itemList = _waitGiftGroupItem.ElementAt( 0 ).giftList;
							for (int i = 0; i < itemList.Count; i++)
							{
								AddGiftAnimation( itemList.ElementAt( i ).iItemType, itemList.ElementAt( i ).iItemCount );
							}
							this.vm.iLeftExpressBox -= _waitGiftGroupItem.ElementAt(0).iLeftBoxOpen;
							_waitGiftGroupItem.RemoveAt(0);
						}
					}
					else
					{
						// With no group waiting, gifts still queued behind the grand award are
						// shown in state 3.
						_curState = _waitGiftItem.Count > 0 ? 3 : 0;
					}
				}
				_indexFrame = 0;
			}
			// State 3 advances every sprite each tick and keeps only the unfinished ones. Once
			// none remain it starts the next waiting gift, else the next group, else the box goes
			// idle.
			if (_curState == 3)
			{
				List<rcAnimationBase> animationList = new List<rcAnimationBase>();
				for (int i = 0; i < _animationList.Count; i++)
				{
					_animationList.ElementAt(i).nextTick();
					if (!_animationList.ElementAt(i).isFinish())
					{
						animationList.Add(_animationList.ElementAt(i));
					}
				}
				_animationList = animationList;
				if (_animationList.Count == 0)
				{
					_animationId = 0L;
					if (_waitGiftItem.Count > 0)
					{
						// A grand award waiting behind ordinary gifts switches to state 4 here; it
						// leaves the queue below like any other gift.
						if (_waitGiftItem.ElementAt(0).iItemType == 99999)
						{
							_curState = 4;
							_indexFrame = 0;
						}
						else
						{
							// Builds one gift's sprite sequence from a single bitmap: a 500 ms
							// fade-in rise from (215,330) to (215,285), then three 170 ms bounces
							// settling at y 295. curTick adds up each piece's tickAmout less one
							// and is passed to the next setTimeInfo, giving the pieces successive
							// offsets. Size is pinned to 40×40 only for single gifts; counted
							// gifts get no size change set.
							int curTick = 0;
							int iGiftType = _waitGiftItem.ElementAt(0).iItemType;
							int iPropCount = _waitGiftItem.ElementAt(0).iItemCount;
							BitmapSource bitmap = CreateBitmapCacheByProdCount(iGiftType, iPropCount);
							rcAnimationBase animationBase = new rcAnimationBase();
							animationBase.setImageNormal(bitmap);
							animationBase.setTimeInfo(500, _refreshTick, curTick);
							if (iPropCount <= 1)
							{
								animationBase.setSizeChange(new Size(40.0, 40.0), new Size(40.0, 40.0));
							}
                            animationBase.setPointChange(new Point(215.0, 330.0), new Point(215.0, 285.0));
							animationBase.setAlphaChange(0, 255);
							addShowAnimation(animationBase);
							curTick += animationBase.tickAmout - 1;
							rcAnimationBase animationBase1 = new rcAnimationBase();
							animationBase1.setImageNormal(bitmap);
							animationBase1.setTimeInfo(170, _refreshTick, curTick);
							if (iPropCount <= 1)
							{
								animationBase1.setSizeChange(new Size(40.0, 40.0), new Size(40.0, 40.0));
							}
                            animationBase1.setPointChange(new Point(215.0, 285.0), new Point(215.0, 300.0));
							animationBase1.setTimeType(1);
							addShowAnimation(animationBase1);
							curTick += animationBase1.tickAmout - 1;
							rcAnimationBase animationBase2 = new rcAnimationBase();
							animationBase2.setImageNormal(bitmap);
							animationBase2.setTimeInfo(170, _refreshTick, curTick);
							if (iPropCount <= 1)
							{
								animationBase2.setSizeChange(new Size(40.0, 40.0), new Size(40.0, 40.0));
							}
                            animationBase2.setPointChange(new Point(215.0, 300.0), new Point(215.0, 285.0));
							animationBase2.setTimeType(1);
							addShowAnimation(animationBase2);
							curTick += animationBase2.tickAmout - 1;
							rcAnimationBase animationBase3 = new rcAnimationBase();
							animationBase3.setImageNormal(bitmap);
							animationBase3.setTimeInfo(170, _refreshTick, curTick);
							if (iPropCount <= 1)
							{
								animationBase3.setSizeChange(new Size(40.0, 40.0), new Size(40.0, 40.0));
							}
                            animationBase3.setPointChange(new Point(215.0, 285.0), new Point(215.0, 295.0));
							animationBase3.setTimeType(1);
							addShowAnimation(animationBase3);
							curTick += animationBase3.tickAmout - 1;
							// Type 88888 ends with three more bounce pairs, each piece fading by
							// 42 alpha: 255, 213, 171, 129, 87, 45, down to 3. Any other gift ends
							// with a 1000 ms Bézier flight from (215,305) to (365,158).
							if (_waitGiftItem.ElementAt(0).iItemType == 88888)
							{
								int alpha = 255;
								for (int i = 0; i < 3; i++)
								{
									rcAnimationBase animationBase4 = new rcAnimationBase();
									animationBase4.setImageNormal(bitmap);
									animationBase4.setTimeInfo(170, _refreshTick, curTick);
									if (iPropCount <= 1)
									{
										animationBase4.setSizeChange(new Size(40.0, 40.0), new Size(40.0, 40.0));
									}
                                    animationBase4.setPointChange(new Point(215.0, 300.0), new Point(215.0, 285.0));
									animationBase4.setTimeType(1);
									animationBase4.setAlphaChange(alpha, alpha - 42);
									addShowAnimation(animationBase4);
									curTick += animationBase4.tickAmout - 1;
									alpha -= 42;
									rcAnimationBase animationBase5 = new rcAnimationBase();
									animationBase5.setImageNormal(bitmap);
									animationBase5.setTimeInfo(170, _refreshTick, curTick);
									if (iPropCount <= 1)
									{
										animationBase5.setSizeChange(new Size(40.0, 40.0), new Size(40.0, 40.0));
									}
                                    animationBase5.setPointChange(new Point(215.0, 285.0), new Point(215.0, 295.0));
									animationBase5.setTimeType(1);
									animationBase5.setAlphaChange(alpha, alpha - 42);
									addShowAnimation(animationBase5);
									curTick += animationBase5.tickAmout - 1;
									alpha -= 42;
								}
							}
							else
							{
								rcAnimationBase animationBase6 = new rcAnimationBase();
								animationBase6.setImageNormal(bitmap);
								animationBase6.setTimeInfo(1000, _refreshTick, curTick);
								if (iPropCount <= 1)
								{
									animationBase6.setSizeChange(new Size(40.0, 40.0), new Size(40.0, 40.0));
								}
                                animationBase6.setPointChange(new Point(215.0, 305.0), new Point(365.0, 158.0));
                                animationBase6.setBezierPoint(new Point(224.0, 159.0), new Point(372.0, 211.0));
								animationBase6.setTimeType(7);
								animationBase6.setAlphaChange(255, _refreshTick);
								addShowAnimation(animationBase6);
								curTick += animationBase6.tickAmout - 1;
							}
						}
						// The gift leaves the queue only after its sprites are built, because
						// CreateBitmapCacheByProdCount still reads the head of _waitGiftItem.
						_waitGiftItem.RemoveAt(0);
					}
					else if (_waitGiftGroupItem.Count > 0)
					{
						// When the gifts run out but a group waits, the box shakes again for it,
						// as at the end of state 4.
						_curState = 1;
						_indexFrame = 0;
						_curShakeCount = 0;
						_curShakeAmout = _waitGiftGroupItem.ElementAt(0).iShakeAmout;
						var itemList = _waitGiftGroupItem.ElementAt(0).giftList;
						for (int i = 0; i < itemList.Count; i++)
						{
							AddGiftAnimation(itemList.ElementAt(i).iItemType, itemList.ElementAt(i).iItemCount);
						}
						this.vm.iLeftExpressBox -= _waitGiftGroupItem.ElementAt(0).iLeftBoxOpen;
						_waitGiftGroupItem.RemoveAt(0);
					}
					else
					{
						_curState = 0;
						_indexFrame = 0;
					}
				}
			}
			// Redraws on every tick, even when nothing changed.
			InvalidateVisual();
		}

		/// <summary>
		/// Picks the frame for the current state from tab 0's normal set or the other tab's set.
		/// The index is ((frame % ticks) * frames) / ticks, so 10 ticks and 5 frames show frame 3
		/// at tick 7; with the current all-1 tables it is always frame 0. Returns null when there
		/// is no view model or no frames are loaded.
		/// </summary>
		private BitmapImage getCurImage()
		{
			if (vm == null)
			{
				return null;
			}
			if (vm.iTabIndex == 0)
			{
				if (_norImageList[_curState] != null && _norImageList[_curState].Count > 0)
				{
					int imageId = _indexFrame % _norTickAmont[_curState] * _norIndexCount[_curState] / _norTickAmont[_curState];
					return _norImageList[_curState].ElementAt(imageId);
				}
			}
			else
			{
				if (_higImageList[_curState] != null && _higImageList[_curState].Count > 0)
				{
					int imageId = _indexFrame % _higTickAmont[_curState] * _higIndexCount[_curState] / _higTickAmont[_curState];
					return _higImageList[_curState].ElementAt(imageId);
				}
			}
			return null;
		}

		/// <summary>
		/// Draws the box frame at (120,268) in state 4 and at (119,275) otherwise, then the running
		/// sprites on top. With no box image nothing is drawn. Errors are swallowed, so a failing
		/// frame is skipped.
		/// </summary>
		protected override void OnRender(DrawingContext dc)
		{
			try
			{
				base.OnRender(dc);
				BitmapImage curImage = getCurImage();
				if (curImage != null)
				{
					if (_curState == 4)
					{
						Rect rect = new Rect(120.0, 268.0, curImage.Width, curImage.Height);
						dc.DrawImage(curImage, rect);
					}
					else
					{
						Rect rect = new Rect(119.0, 275.0, curImage.Width, curImage.Height);
						dc.DrawImage(curImage, rect);
					}
					for (int i = 0; i < _animationList.Count; i++)
					{
						if (_animationList.ElementAt(i).isRunning())
						{
							DrawAnimationBase(dc, _animationList.ElementAt(i));
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Draws one sprite at its current rect and opacity, under its clip if it uses one. It
		/// picks the rotated image first, then the fuzzy one, then the normal one.
		/// </summary>
		protected void DrawAnimationBase(DrawingContext dc, rcAnimationBase animationBase)
		{
			try
			{
				if (animationBase.IsUseClip())
				{
					RectangleGeometry clip = new RectangleGeometry(animationBase.getClipRect());
					dc.PushClip(clip);
				}
				dc.PushOpacity(animationBase.getCurOpacity());
				if (animationBase._isRotate)
				{
					dc.DrawImage(animationBase._imageRotate, animationBase.getCurRect());
				}
				else if (animationBase.isFuzzy)
				{
					dc.DrawImage(animationBase.ImageFuzzy, animationBase.getCurRect());
				}
				else
				{
					dc.DrawImage(animationBase._imgNormal, animationBase.getCurRect());
				}
				dc.Pop();
			}
			catch (Exception ex)
			{
			}
		}

		private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
		}

		/// <summary>
		/// Turns a screen point into control coordinates by subtracting the control's screen
		/// origin: origin (100,50) and point (130,80) give (30,30).
		/// </summary>
		private Point globalToClientPoint(Point offPoint, Point globalPoint)
		{
			return new Point(0.0, 0.0)
			{
				X = globalPoint.X - offPoint.X,
				Y = globalPoint.Y - offPoint.Y
			};
		}

		/// <summary>
		/// Nothing is added while the control is collapsed or hidden, so state 3 then finds an
		/// empty list and moves on. Otherwise a new item is built from baseData with its tick
		/// counter at 0, and its points are mapped from screen to client when asked. It gets the
		/// next ascending id, and the timer restarts if it had stopped.
		/// </summary>
		private void addShowAnimation(rcAnimationBase baseData, bool isScreenPoint = false, uint delayTickCount = 0u)
		{
			if (base.Visibility == Visibility.Collapsed || base.Visibility == Visibility.Hidden)
			{
				return;
			}
			rcAnimationBase item = new rcAnimationBase(ref baseData);
			item._curTick = 0;
			if (isScreenPoint)
			{
				Point offPoint = PointToScreen(new Point(0.0, 0.0));
				item.begPoint = globalToClientPoint(offPoint, item.begPoint);
				item.endPoint = globalToClientPoint(offPoint, item.endPoint);
				item._bezierPoint1 = globalToClientPoint(offPoint, item._bezierPoint1);
				item._bezierPoint2 = globalToClientPoint(offPoint, item._bezierPoint2);
			}
			long id;
			item.Id = (id = _animationId);
			_animationId = id + 1L;
			_animationList.Add(item);
			if (!_dispatcherTimer.IsEnabled)
			{
				_dispatcherTimer.Start();
			}
		}

		/// <summary>
		/// For a count of 1 or less, returns the plain prop image of the gift at the head of
		/// _waitGiftItem, which is where the tick handler's prodId comes from. Larger counts get an
		/// "x{count}" label in 14-point, weight 800 type, which CreateCacheBitmap draws beside the
		/// icon with outline style 2 and two packed ARGB colours.
		/// </summary>
		private BitmapSource CreateBitmapCacheByProdCount(int prodId, int prodCount)
		{
			BitmapImage bitmapSource = vm.GetPropImage(prodId);
			if (prodCount <= 1)
			{
				return vm.GetPropImage(_waitGiftItem.ElementAt(0).iItemType);
			}
			SolidColorBrush foreground = new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0, 0));
			FormattedText formattedText = new FormattedText(string.Format("x{0}", new object[]
			{
				prodCount
			}), System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 14.0, foreground);
			formattedText.SetFontWeight(FontWeight.FromOpenTypeWeight(800));
			return CreateCacheBitmap(formattedText, 2, 4042267806u, 4043309055u, bitmapSource);
		}

		/// <summary>
		/// Renders the gift icon at 40×40 with the text to its right into a bitmap 50 px wider than
		/// the text and 45 px tall, e.g. 70×45 for 20 px of text. On any failure the exception is
		/// swallowed and wb is returned as it stands, which is null if it was never created.
		/// </summary>
		private WriteableBitmap CreateCacheBitmap(FormattedText textFormatted, int fontStype, uint fontColor, uint shadowFontColor, BitmapImage giftImage)
		{
			WriteableBitmap wb = null;
			try
			{
				// The estimated text height is the baseline plus a third of it plus 4, and the
				// text is centred on the 40 px icon by integer division. A baseline of 15 gives
				// 24, so y = (40 - 24) / 2 = 8.
				int textHeight = (int)(textFormatted.Baseline + textFormatted.Baseline / 3.0 + 4.0);
				Rect showRect = new Rect(0.0, 0.0, (double)(40 + (int)textFormatted.WidthIncludingTrailingWhitespace + 10), 45.0);
				wb = new WriteableBitmap((int)showRect.Width, (int)showRect.Height, 96.0, 96.0, PixelFormats.Pbgra32, null);
				byte[] pixels = new byte[(int)(showRect.Width * showRect.Height * 4.0)];
				DrawingVisual drawingVisual = new DrawingVisual();
				using (DrawingContext drawingContext = drawingVisual.RenderOpen())
				{
					Rect giftRect = new Rect(0.0, 0.0, 40.0, 40.0);
					drawingContext.DrawImage(giftImage, giftRect);
					Point textPoint = new Point(40.0, (double)((40 - textHeight) / 2));
					// Each colour is unpacked from its uint with alpha in the top byte, then red,
					// green and blue.
					SolidColorBrush shadowColor = new SolidColorBrush(Color.FromArgb((byte)(shadowFontColor >> 24 & 255u), (byte)(shadowFontColor >> 16 & 255u), (byte)(shadowFontColor >> 8 & 255u), (byte)(shadowFontColor & 255u)));
					SolidColorBrush foreground = new SolidColorBrush(Color.FromArgb((byte)(fontColor >> 24 & 255u), (byte)(fontColor >> 16 & 255u), (byte)(fontColor >> 8 & 255u), (byte)(fontColor & 255u)));
					// Style 1 draws one shadow offset by (2,2). Style 2 draws four shadow copies
					// one pixel right, left, below and above the text, forming an outline. Other
					// values draw no shadow and keep the text's incoming brush. In every case the
					// main text is drawn last at textPoint.
					switch (fontStype)
					{
						case 1:
							{
								Point shadowPoint = textPoint;
								shadowPoint.Offset(2.0, 2.0);
								textFormatted.SetForegroundBrush(shadowColor);
								drawingContext.DrawText(textFormatted, shadowPoint);
								textFormatted.SetForegroundBrush(foreground);
								break;
							}
						case 2:
							{
								Point shadowPoint2 = textPoint;
								textFormatted.SetForegroundBrush(shadowColor);
								shadowPoint2.Offset(1.0, 0.0);
								drawingContext.DrawText(textFormatted, shadowPoint2);
								shadowPoint2.Offset(-2.0, 0.0);
								drawingContext.DrawText(textFormatted, shadowPoint2);
								shadowPoint2.Offset(1.0, 1.0);
								drawingContext.DrawText(textFormatted, shadowPoint2);
								shadowPoint2.Offset(0.0, -2.0);
								drawingContext.DrawText(textFormatted, shadowPoint2);
								textFormatted.SetForegroundBrush(foreground);
								break;
							}
					}
					drawingContext.DrawText(textFormatted, textPoint);
					drawingContext.Close();
				}
				RenderTargetBitmap rtb = new RenderTargetBitmap((int)showRect.Width, (int)showRect.Height, 96.0, 96.0, PixelFormats.Pbgra32);
				rtb.Render(drawingVisual);
				// For Pbgra32 the stride is 4 bytes per pixel, e.g. 280 bytes for 70 px, matching
				// the pixels buffer of width × height × 4.
				int stride = (rtb.PixelWidth * rtb.Format.BitsPerPixel + 7) / 8;
				rtb.CopyPixels(pixels, stride, 0);
				rtb.Freeze();
				wb.Lock();
				Int32Rect rect = new Int32Rect(0, 0, (int)showRect.Width, (int)showRect.Height);
				wb.WritePixels(rect, pixels, stride, 0);
				wb.AddDirtyRect(rect);
				wb.Unlock();
			}
			catch (Exception ex)
			{
			}
			return wb;
		}

		private ExpressLotteryViewModel vm;

		private Typeface _typeface = new Typeface("Microsoft YaHei");

		private DispatcherTimer _dispatcherTimer;

		/// <summary>
		/// Tick count inside the current state's cycle; it is reset to 0 when the cycle ends or a
		/// new state starts.
		/// </summary>
		public int _indexFrame;

		/// <summary>
		/// 0 idle, 1 shake, 2 opening, 3 gift show, 4 grand award; it also indexes the frame tables
		/// and _indexFolderName.
		/// </summary>
		public int _curState;

		public int _curShakeCount;

		/// <summary>
		/// Extra shake cycles that state 1 plays after the first; each group overwrites it.
		/// </summary>
		public int _curShakeAmout = 3;

		/// <summary>
		/// Timer interval in milliseconds, also passed to every sprite's setTimeInfo.
		/// </summary>
		public const int _refreshTick = 30;

		public int _curShowGiftIndex;

		public int _curComboFrame;

		public long _animationId;

		private int[] _norTimeTick = new int[]
		{
			30,
			30,
			30,
			30
		};

		private int[] _higTimeTick = new int[]
		{
			30,
			30,
			30,
			30,
			30
		};

		/// <summary>
		/// Frames per state folder for tab 0; the loader reads this many PNGs, numbered from 0.
		/// </summary>
		private int[] _norIndexCount = new int[]
		{
			1,
			1,
			1,
			1
		};

		private int[] _higIndexCount = new int[]
		{
			1,
			1,
			1,
			1,
			1
		};

		/// <summary>
		/// Timer ticks per state cycle for tab 0; each must be nonzero, since getCurImage divides
		/// by it.
		/// </summary>
		private int[] _norTickAmont = new int[]
		{
			1,
			1,
			1,
			1
		};

		private int[] _higTickAmont = new int[]
		{
			1,
			1,
			1,
			1,
			1
		};

		/// <summary>
		/// Shared by all instances; slot i holds state i's frames, with four states for tab 0 and
		/// five for tab 1.
		/// </summary>
		private static List<BitmapImage>[] _norImageList = new List<BitmapImage>[4];

		private static List<BitmapImage>[] _higImageList = new List<BitmapImage>[5];

		/// <summary>
		/// Indexed by state; tab 0 loads only the first four.
		/// </summary>
		private string[] _indexFolderName = new string[]
		{
			"normal",
			"open",
			"opening",
			"showGift",
			"bigAward"
		};

		/// <summary>
		/// Single gifts waiting to be shown in state 3, consumed head first.
		/// </summary>
		private List<GiftInfoItem> _waitGiftItem = new List<GiftInfoItem>();

		/// <summary>
		/// Gift groups that arrived while the box was busy, started in arrival order.
		/// </summary>
		private List<ExpressBoxWaitItem> _waitGiftGroupItem = new List<ExpressBoxWaitItem>();

		/// <summary>
		/// Sprites in flight; each state 3 tick replaces it with the unfinished ones.
		/// </summary>
		public List<rcAnimationBase> _animationList = new List<rcAnimationBase>();
	}
}
