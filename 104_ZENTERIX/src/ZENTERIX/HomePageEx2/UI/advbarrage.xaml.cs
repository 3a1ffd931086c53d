/*
 * Runs a rotating three-row barrage for one advertising card: every 2.5 s all three rows move up
 * 30 px together, the top row fading out while a row re-enters from below fading in, on one
 * storyboard that loops every 7.5 s. On Loaded the control takes its AdvBarrageModel from the
 * CardInfo DataContext, has it fill all three rows, then adds per-row opacity and translate
 * timelines and starts the storyboard. The opacity timelines animate Opacity0..Opacity2, whose
 * change callbacks copy each value into the model and call UpdateBarrage for a row once it reaches
 * 0. Unloaded stops the storyboard, and PauseAnimation and ResumeAnimation act on the same one.
 */
using Zenterix.HomePageEx2.Advertise.Model;
using Zenterix.HomePageEx2.Model;

using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Zenterix.HomePageEx2.UI
{
    /// <summary>
    /// 直接弹幕（顶部推荐）
    /// </summary>
    public partial class AdvBarrage
    {
        #region
        /// <summary>
        /// Animated opacity of row 0. The storyboard drives it, and Opacity0_Changed passes every
        /// new value on to the model.
        /// </summary>
        public double Opacity0
        {
            get { return (double)GetValue(Opacity0Property); }
            set { SetValue(Opacity0Property, value); }
        }
        /// <summary>
        /// Animated opacity of row 1, forwarded to the model by Opacity1_Changed.
        /// </summary>
        public double Opacity1
        {
            get { return (double)GetValue(Opacity1Property); }
            set { SetValue(Opacity1Property, value); }
        }
        /// <summary>
        /// Animated opacity of row 2, forwarded to the model by Opacity2_Changed.
        /// </summary>
        public double Opacity2
        {
            get { return (double)GetValue(Opacity2Property); }
            set { SetValue(Opacity2Property, value); }
        }

        /// <summary>
        /// The default is 1.0, so a row stays fully opaque until an animation sets it.
        /// </summary>
        public static readonly DependencyProperty Opacity0Property =
          DependencyProperty.Register("Opacity0", typeof(double), typeof(AdvBarrage), new UIPropertyMetadata(1.0, Opacity0_Changed));

        /// <summary>
        /// The property system calls this for every change in the effective value, animated frames
        /// included. Exceptions are logged here instead of leaving the property system.
        /// </summary>
        private static void Opacity0_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                ((AdvBarrage)d).UpdateOpacity(0, (double)e.NewValue);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError("", ex.ToString(), 2);
            }
        }
        public static readonly DependencyProperty Opacity1Property =
          DependencyProperty.Register("Opacity1", typeof(double), typeof(AdvBarrage), new UIPropertyMetadata(1.0, Opacity1_Changed));
        private static void Opacity1_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                ((AdvBarrage)d).UpdateOpacity(1, (double)e.NewValue);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError("", ex.ToString(), 2);
            }
        }

        public static readonly DependencyProperty Opacity2Property =
          DependencyProperty.Register("Opacity2", typeof(double), typeof(AdvBarrage), new UIPropertyMetadata(1.0, Opacity2_Changed));
        private static void Opacity2_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                ((AdvBarrage)d).UpdateOpacity(2, (double)e.NewValue);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError("", ex.ToString(), 2);
            }
        }
        #endregion

        /// <summary>
        /// Row data and opacities of the card. It stays null when the DataContext carries no advert
        /// data, and the animation is then never built.
        /// </summary>
        AdvBarrageModel vm = null;
        AdvCardModel adv = null;
        /// <summary>
        /// Holds every timeline of the control. It is created once, on the first Loaded that finds
        /// data.
        /// </summary>
        Storyboard storyboard_move = null;

        /// <summary>
        /// Seconds for each 30 px step and for each fade. It must exceed 0.1, because the fade-out
        /// lasts moveTime - 0.1.
        /// </summary>
        double moveTime = 0.5;
        /// <summary>
        /// Pixels per step. A negative value moves the rows up.
        /// </summary>
        double movePixel = -30;
        /// <summary>
        /// Seconds a row rests between steps. One slot is fadeDeltaTime + moveTime = 2.5 s, and
        /// three slots give the 7.5 s written into both ParallelTimeline durations, which must be
        /// updated if these fields change.
        /// </summary>
        double fadeDeltaTime = 2;
        // 上下边距的合
        int innerMarginTop = 4;
        /// <summary>
        /// Makes the storyboard creation and the first fill of all three rows happen at most once
        /// per instance.
        /// </summary>
        bool init = false;
        /// <summary>
        /// 直接弹幕（顶部推荐）
        /// </summary>
        public AdvBarrage()
        {
            this.InitializeComponent();
            this.Loaded += AdvBarrage_Loaded;
            this.Unloaded += AdvBarrage_Unloaded;
        }
        private void AdvBarrage_Unloaded(object sender, RoutedEventArgs e)
        {
            StopAnimation();
        }
        private void AdvBarrage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The advert is reached only through a CardInfo DataContext. Any other DataContext
                // leaves vm as it was.
                CardInfo card = this.DataContext as CardInfo;
                if (card != null && card.tAdvInfo != null)
                {
                    adv = card.tAdvInfo;
                    vm = adv.tAdvBarrageData;
                }
                else
                {
                    LogHelper.AdvLogError("", "数据为空，不显示弹幕", 2);
                }
                // When no data is present, nothing is created, so later Stop, Pause and Resume
                // calls find a null storyboard and only log.
                if (vm == null)
                {
                    return;
                }
                if (init == false)
                {
                    storyboard_move = new Storyboard();
                    // Fills all three rows before any animation runs.
                    vm.UpdateBarrage(0);
                    vm.UpdateBarrage(1);
                    vm.UpdateBarrage(2);
                    init = true;
                }

                // With moveTime 0.5 and fadeDeltaTime 2, row 0 fades out at 2 s and in at 4.5 s,
                // row 1 fades out at 4.5 s and in at 7 s, and row 2 fades in at 2 s and out at 7
                // s. Each fade lines up with the same row's move below.
                SetOpacityAnimation(storyboard_move, 0, moveTime, 2 * fadeDeltaTime + moveTime, fadeDeltaTime);
                SetOpacityAnimation(storyboard_move, 1, moveTime, fadeDeltaTime + (fadeDeltaTime + moveTime) * 2, 2 * fadeDeltaTime + moveTime);
                SetOpacityAnimation(storyboard_move, 2, moveTime, fadeDeltaTime, fadeDeltaTime + (fadeDeltaTime + moveTime) * 2);

                // The last three arguments are the start times of the -4→-34, -34→-64 and 26→-4
                // moves. This row starts at -34, rises to -64 at 2 s while fading out, re-enters
                // from 26 to -4 at 4.5 s while fading in, and rises to -34 at 7 s.
                SetTransformAnimation(storyboard_move, b0,
                   movePixel - innerMarginTop, movePixel, moveTime,
                   fadeDeltaTime + (fadeDeltaTime + moveTime) * 2,
                   fadeDeltaTime,
                   fadeDeltaTime * 2 + moveTime);

                // This row starts at -4, rises to -34 at 2 s and to -64 at 4.5 s while fading out,
                // and comes back from 26 to -4 at 7 s.
                SetTransformAnimation(storyboard_move, b1,
                    0 - innerMarginTop, movePixel, moveTime,
                    fadeDeltaTime,
                    fadeDeltaTime * 2 + moveTime,
                    fadeDeltaTime + (fadeDeltaTime + moveTime) * 2);

                // This row starts at 26, rises to -4 at 2 s while fading in, to -34 at 4.5 s, and
                // to -64 at 7 s while fading out.
                SetTransformAnimation(storyboard_move, b2,
                     -movePixel - innerMarginTop, movePixel, moveTime,
                     fadeDeltaTime * 2 + moveTime,
                     fadeDeltaTime + (fadeDeltaTime + moveTime) * 2,
                     fadeDeltaTime);
                storyboard_move.Begin();
            }
            catch (Exception ex)
            {

                LogHelper.AdvLogError(adv.advertiseType.ToString(), ex.ToString(), 2);
            }
        }

        /// <summary>
        /// Copies an animated opacity into the model's field for that row. When the value reaches 0
        /// or less, it passes the row index to vm.UpdateBarrage while the row is invisible. Indexes
        /// other than 0 to 2 are ignored.
        /// </summary>
        public void UpdateOpacity(int index, double opacity)
        {
            try
            {
                if (index == 0)
                {
                    vm.dOpacity0 = opacity;
                    if (vm.dOpacity0 <= 0)
                    {
                        vm.UpdateBarrage(index);
                    }
                }
                else if (index == 1)
                {
                    vm.dOpacity1 = opacity;
                    if (vm.dOpacity1 <= 0)
                    {
                        vm.UpdateBarrage(index);
                    }
                }
                else if (index == 2)
                {
                    vm.dOpacity2 = opacity;
                    if (vm.dOpacity2 <= 0)
                    {
                        vm.UpdateBarrage(index);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(adv.advertiseType.ToString(), ex.ToString(), 2);
            }
        }
        /// <summary>
        /// Adds one looping timeline per row to the storyboard. It fades in over moveTime from
        /// dFadeInBegin, and from dFadeOutBegin it fades out and then holds 0.
        /// </summary>
        private void SetOpacityAnimation(Storyboard storyboard, int index,
            double moveTime,
            double dFadeInBegin,
            double dFadeOutBegin)
        {
            try
            {
                DoubleAnimation fadeInAnimation = new DoubleAnimation()
                {
                    From = 0.0,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromSeconds(moveTime)),
                    BeginTime = TimeSpan.FromSeconds(dFadeInBegin)
                };

                // For example, with dFadeOutBegin 2 and moveTime 0.5, the value goes 1→0 over
                // 2.0–2.4 s and closeAnimation holds it at 0 over 2.4–2.5 s, so the fade ends when
                // the 0.5 s move ends. A moveTime below 0.1 gives a negative Duration, and the
                // exception is logged with no timeline added.
                DoubleAnimation fadeOutAnimation = new DoubleAnimation()
                {
                    From = 1,
                    To = 0.0,
                    Duration = new Duration(TimeSpan.FromSeconds(moveTime - 0.1)),
                    BeginTime = TimeSpan.FromSeconds(dFadeOutBegin)
                };
                DoubleAnimation closeAnimation = new DoubleAnimation()
                {
                    From = 0.0,
                    To = 0.0,
                    Duration = new Duration(TimeSpan.FromSeconds(0.1)),
                    BeginTime = TimeSpan.FromSeconds(dFadeOutBegin + moveTime - 0.1)
                };

                // 7.5 equals 3 × (fadeDeltaTime + moveTime) under the default fields.
                ParallelTimeline fadeInteTimeline = new ParallelTimeline()
                {
                    Duration = TimeSpan.FromSeconds(7.5),
                    RepeatBehavior = RepeatBehavior.Forever,
                };
                // Adds the children in the order they begin: the fade-out pair first when the
                // fade-in comes later in the cycle.
                if (dFadeInBegin > dFadeOutBegin)
                {
                    fadeInteTimeline.Children.Add(fadeOutAnimation);
                    fadeInteTimeline.Children.Add(closeAnimation);
                    fadeInteTimeline.Children.Add(fadeInAnimation);
                }
                else
                {
                    fadeInteTimeline.Children.Add(fadeInAnimation);
                    fadeInteTimeline.Children.Add(fadeOutAnimation);
                    fadeInteTimeline.Children.Add(closeAnimation);
                }

                // Points all three animations at this control's opacity property for the row. Any
                // other index leaves them without a target.
                if (index == 0)
                {
                    Storyboard.SetTarget(fadeInAnimation, this);
                    Storyboard.SetTargetProperty(fadeInAnimation, new PropertyPath(Opacity0Property));
                    Storyboard.SetTarget(fadeOutAnimation, this);
                    Storyboard.SetTargetProperty(fadeOutAnimation, new PropertyPath(Opacity0Property));
                    Storyboard.SetTarget(closeAnimation, this);
                    Storyboard.SetTargetProperty(closeAnimation, new PropertyPath(Opacity0Property));
                }
                else if (index == 1)
                {
                    Storyboard.SetTarget(fadeInAnimation, this);
                    Storyboard.SetTargetProperty(fadeInAnimation, new PropertyPath(Opacity1Property));
                    Storyboard.SetTarget(fadeOutAnimation, this);
                    Storyboard.SetTargetProperty(fadeOutAnimation, new PropertyPath(Opacity1Property));
                    Storyboard.SetTarget(closeAnimation, this);
                    Storyboard.SetTargetProperty(closeAnimation, new PropertyPath(Opacity1Property));
                }
                else if (index == 2)
                {
                    Storyboard.SetTarget(fadeInAnimation, this);
                    Storyboard.SetTargetProperty(fadeInAnimation, new PropertyPath(Opacity2Property));
                    Storyboard.SetTarget(fadeOutAnimation, this);
                    Storyboard.SetTargetProperty(fadeOutAnimation, new PropertyPath(Opacity2Property));
                    Storyboard.SetTarget(closeAnimation, this);
                    Storyboard.SetTargetProperty(closeAnimation, new PropertyPath(Opacity2Property));
                }
                storyboard.Children.Add(fadeInteTimeline);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(adv.advertiseType.ToString(), ex.ToString(), 2);
            }
        }
        /// <summary>
        /// Adds one looping timeline that moves target up by movePixel three times per cycle:
        /// -4→-34 at dmoveUpBegin0, -34→-64 at dmoveUpBegin1, and 26→-4 at dmoveUpBegin2, using the
        /// defaults.
        /// </summary>
        private void SetTransformAnimation(Storyboard storyboard,
            FrameworkElement target, double startPixel, double movePixel, double moveTime,
           double dmoveUpBegin0,
           double dmoveUpBegin1,
           double dmoveUpBegin2)
        {
            try
            {
                // Replaces any existing RenderTransform with a fresh TranslateTransform.
                // startPixel sets where the row sits before its first animation begins.
                TranslateTransform trans = new TranslateTransform();
                trans.Y = startPixel;
                target.RenderTransform = trans;
                DoubleAnimation fadeOutAnimation = new DoubleAnimation()
                {
                    From = -innerMarginTop,
                    To = movePixel - innerMarginTop,
                    Duration = new Duration(TimeSpan.FromSeconds(moveTime)),
                    BeginTime = TimeSpan.FromSeconds(dmoveUpBegin0)
                };
                DoubleAnimation moveUpAnimation = new DoubleAnimation()
                {
                    From = movePixel - innerMarginTop,
                    To = movePixel * 2 - innerMarginTop,
                    Duration = new Duration(TimeSpan.FromSeconds(moveTime)),
                    BeginTime = TimeSpan.FromSeconds(dmoveUpBegin1)
                };
                // This animation starts at 26, so its start moves the row from -64 back below the
                // rows in one jump.
                DoubleAnimation closeAnimation = new DoubleAnimation()
                {
                    From = -movePixel - innerMarginTop,
                    To = -innerMarginTop,
                    Duration = new Duration(TimeSpan.FromSeconds(moveTime)),
                    BeginTime = TimeSpan.FromSeconds(dmoveUpBegin2)
                };
                Storyboard.SetTarget(moveUpAnimation, target);
                Storyboard.SetTargetProperty(moveUpAnimation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
                Storyboard.SetTarget(fadeOutAnimation, target);
                Storyboard.SetTargetProperty(fadeOutAnimation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
                Storyboard.SetTarget(closeAnimation, target);
                Storyboard.SetTargetProperty(closeAnimation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));

                ParallelTimeline moveUpTimeLine = new ParallelTimeline()
                {
                    Duration = TimeSpan.FromSeconds(7.5),
                    RepeatBehavior = RepeatBehavior.Forever
                };

                // The three branches cover the three rotations of the begin times and add the
                // children in start order. If the times fit none of them, for example when two are
                // equal, the timeline is added with no children.
                if (dmoveUpBegin0 < dmoveUpBegin1 && dmoveUpBegin1 < dmoveUpBegin2)
                {
                    moveUpTimeLine.Children.Add(fadeOutAnimation);
                    moveUpTimeLine.Children.Add(moveUpAnimation);
                    moveUpTimeLine.Children.Add(closeAnimation);
                }
                else if (dmoveUpBegin2 < dmoveUpBegin0 && dmoveUpBegin0 < dmoveUpBegin1)
                {
                    moveUpTimeLine.Children.Add(closeAnimation);
                    moveUpTimeLine.Children.Add(fadeOutAnimation);
                    moveUpTimeLine.Children.Add(moveUpAnimation);
                }
                else if (dmoveUpBegin1 < dmoveUpBegin2 && dmoveUpBegin2 < dmoveUpBegin0)
                {
                    moveUpTimeLine.Children.Add(moveUpAnimation);
                    moveUpTimeLine.Children.Add(closeAnimation);
                    moveUpTimeLine.Children.Add(fadeOutAnimation);
                }
                storyboard.Children.Add(moveUpTimeLine);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(adv.advertiseType.ToString(), ex.ToString(), 2);
            }
        }
        /// <summary>
        /// Called from Unloaded. If Loaded never created the storyboard, the Stop call fails and is
        /// only logged.
        /// </summary>
        void StopAnimation()
        {
            try
            {
                storyboard_move.Stop();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(adv?.advertiseType.ToString() ?? "", ex.ToString(), 2);
            }
        }
        /// <summary>
        /// Pauses the shared storyboard in place. ResumeAnimation continues it from the same point.
        /// </summary>
        public void PauseAnimation()
        {
            try
            {
                storyboard_move.Pause();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(adv?.advertiseType.ToString() ?? "", ex.ToString(), 2);
            }
        }
        /// <summary>
        /// Resumes the storyboard that PauseAnimation paused.
        /// </summary>
        public void ResumeAnimation()
        {
            try
            {
                storyboard_move.Resume();
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(adv?.advertiseType.ToString() ?? "", ex.ToString(), 2);
            }
        }
    }
}
