/*
 * Builds one scrolling ticker entry from a GeneralTextHorseRaceModel and slides it across a parent
 * Canvas. InitItemLayout fills the itemLayout element with one TextBlock per usable item and
 * prepares a storyboard that animates Canvas.Left. BeginAnimation starts that storyboard, and when
 * the slide ends the storyboard is stopped and the callback given to InitItemLayout receives this
 * control. The storyboard field also serves as the "already initialised" flag, so InitItemLayout
 * must run before BeginAnimation, and only its first successful call has any effect.
 */
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.Model;
using ZENTERIX;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    /// GeneralTextLayout.xaml 的交互逻辑
    /// </summary>
    public partial class GeneralTextLayout : UserControl, HorseRaceItemInter
    {
        /// <summary>
        /// Built once by InitItemLayout. While it is null, BeginAnimation returns false, and a
        /// later InitItemLayout call will still build it.
        /// </summary>
        private Storyboard sBoard;
        /// <summary>
        /// Callback from InitItemLayout, invoked with this control once the slide finishes.
        /// </summary>
        private Action<UserControl> AniFinishedAct;
        public GeneralTextLayout()
        {
            InitializeComponent();
        }

        #region HorseRaceItemInter

        public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack)
        {
            try
            {
                // A repeated call returns the existing control unchanged. The new from, to,
                // duration and callback values are ignored, and the text blocks are not added a
                // second time.
                if (sBoard != null)
                {
                    return this;
                }

                AniFinishedAct = callBack;

                // Text is built before the storyboard exists, so a throw after this point leaves
                // text blocks added while sBoard stays null.
                CreateLayoutItem();
                // Fixed vertical offset of 6 inside the parent Canvas; only the horizontal
                // position is animated.
                Canvas.SetTop(this, 6);

                sBoard = new Storyboard();
                DoubleAnimation TransAnim = new DoubleAnimation();
                TransAnim.From = from;
                TransAnim.To = to;
                TransAnim.Duration = new Duration(TimeSpan.FromSeconds(duration));
                // Completion is tied to the single translate animation, so the callback fires once
                // Canvas.Left reaches to.
                TransAnim.Completed += TransAnim_Completed;
                Storyboard.SetTarget(TransAnim, this);
                Storyboard.SetTargetProperty(TransAnim, new System.Windows.PropertyPath(Canvas.LeftProperty));

                sBoard.Children.Add(TransAnim);

                return this;
            }
            catch (System.Exception err)
            { }

            // Any exception while building yields null, and HorseRaceLayout then adds nothing to
            // its canvas.
            return null;

        }
        private void CreateLayoutItem()
        {
            GeneralTextHorseRaceModel model = this.DataContext as GeneralTextHorseRaceModel;
            // Without a model of this type, or with no item list, no text blocks are added.
            if (model == null || model.itemList == null)
            {
                return;
            }

            foreach (NewsTickerItem item in model.itemList)
            {
                try
                {
                    // Empty content is skipped. A null content or an unparsable colour string
                    // throws instead, and the catch below skips only that item, so the others
                    // still render.
                    if (item.sContent.Length <= 0)
                    {
                        continue;
                    }
                    TextBlock textBlock = new TextBlock();

                    textBlock.FontSize = 14;
                    if (item.sColor.Length > 0)
                    {
                        // ColorConverter accepts the usual WPF colour strings, for example a name
                        // such as "Red" or a hex form such as "#FFFF0000".
                        textBlock.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(item.sColor));
                    }
                    else
                    {
                        // An empty colour string falls back to opaque white.
                        textBlock.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    }

                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Text = item.sContent;

                    itemLayout.Children.Add(textBlock);
                }
                catch
                {
                    continue;
                }

            }
        }

        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    // The storyboard is stopped before the owner is notified. In HorseRaceLayout
                    // the callback removes this control from the canvas and from its item list.
                    sBoard.Stop();
                }
                if (AniFinishedAct != null)
                {
                    AniFinishedAct(this);
                }
            }
            catch (System.Exception err)
            { }
        }

        public bool BeginAnimation()
        {
            try
            {
                if (sBoard == null)
                {
                    // Returns false when InitItemLayout never succeeded, so the caller knows
                    // nothing will move.
                    return false;
                }

                sBoard.Begin();
                return true;
            }
            catch (System.Exception err)
            { }

            return false;
        }
        #endregion
    }
}
