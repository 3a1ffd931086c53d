/*
 * Builds one scrolling text item for the banner from the GeneralTextHorseRaceModel set as its
 * DataContext. InitItemLayout fills itemLayout with one TextBlock per non-empty text item and sets
 * the control's Canvas.Top to 6. It then prepares a storyboard that slides Canvas.Left from `from`
 * to `to` over `duration` seconds. BeginAnimation starts that storyboard, and when the slide
 * completes the storyboard is stopped and the callback receives this control.
 */
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model;
using ZENTERIX;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Layout
{
    /// <summary>
    /// GeneralTextLayout.xaml 的交互逻辑
    /// </summary>
    public partial class GeneralTextLayout : UserControl, HorseRaceItemBase
    {
        /// <summary>
        /// Created once by InitItemLayout; while it is null, BeginAnimation returns false and
        /// InitItemLayout will still build the item.
        /// </summary>
        private Storyboard sBoard;
        /// <summary>
        /// Callback from InitItemLayout, called with this control after the slide completes, so the
        /// owner can remove or recycle it.
        /// </summary>
        private Action<UserControl> AniFinishedAct;

        public GeneralTextLayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only when the storyboard exists and Begin did not throw, so InitItemLayout
        /// must run first.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (sBoard == null)
                {
                    return false;
                }
                sBoard.Begin();
                return true;

            }
            catch { }
            return false;
        }

        /// <summary>
        /// A second call returns this unchanged and keeps the first callback and range. Null comes
        /// back only if setup throws. Example: from 800, to -300, duration 10 moves Left from 800
        /// to -300 in 10 seconds, about 110 units per second.
        /// </summary>
        public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack)
        {
            try
            {
                if (sBoard != null)
                {
                    return this;
                }
                AniFinishedAct = callBack;
                // Text children come from the current DataContext, so it must be set before this
                // call or the item stays empty.
                CreateLayoutItem();
                //动画初始化
                SetValue(Canvas.TopProperty, 6.0);
                sBoard = new Storyboard();
                var TransAnim = new DoubleAnimation();
                TransAnim.From = from;
                TransAnim.To = to;
                TransAnim.Duration = new Duration(TimeSpan.FromSeconds(duration));
                TransAnim.Completed += TransAnim_Completed;

                Storyboard.SetTarget(TransAnim, this);
                Storyboard.SetTargetProperty(TransAnim, new PropertyPath(Canvas.LeftProperty));
                sBoard.Children.Add(TransAnim);

                return this;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Returns without adding anything when the DataContext is not this model type or has no
        /// list. Each item has its own try, so a null content or an unparsable colour string skips
        /// only that item.
        /// </summary>
        private void CreateLayoutItem()
        {
            var model = DataContext as GeneralTextHorseRaceModel;
            if (model == null || model.itemList == null)
            {
                return;
            }
            foreach (var item in model.itemList)
            {
                try
                {
                    if (item.sContent.Length <= 0)
                    {
                        continue;
                    }
                    TextBlock tbItem = new TextBlock();
                    tbItem.FontSize = 14;
                    // A non-empty sColor goes through ColorConverter, for example "#FF0000" or a
                    // named colour. An empty one falls back to white.
                    if (item.sColor.Length > 0)
                    {
                        tbItem.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(item.sColor));
                    }
                    else
                    {
                        tbItem.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                    }
                    tbItem.VerticalAlignment = VerticalAlignment.Center;
                    tbItem.Text = item.sContent;
                    itemLayout.Children.Add(tbItem);
                }
                catch { }
            }
        }

        /// <summary>
        /// Stop removes the storyboard's hold on Canvas.Left before the owner is told the item is
        /// finished.
        /// </summary>
        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    sBoard.Stop();
                }
                AniFinishedAct?.Invoke(this);
            }
            catch { }
        }

    }
}
