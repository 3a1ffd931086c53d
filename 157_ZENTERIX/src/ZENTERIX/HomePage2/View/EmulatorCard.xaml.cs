/*
 * Fades in a hover overlay on this card and, on click, hands the card's data to its emulator
 * object for landing and click reporting. Hover uses the single shared storyboard. A mouse-down on
 * the grid and a link click both end in CardClick. CardClick reads a CardInfoItem from DataContext
 * and acts only when it is an emulator card with emulator data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.MsgBus;
using VelreNex.SolvoVo;
using Zenterix.HomePage2.Model;
using System.Net.Http;
using Wup.Jce;
using Newtonsoft.Json;
using System.Windows.Media.Animation;
namespace Zenterix.HomePage2.View
{
    /// <summary>
    /// EmulatorCard.xaml 的交互逻辑
    /// </summary>
    public partial class EmulatorCard : UserControl
    {
        /// <summary>
        /// One storyboard reused by every hover, so each mouse-enter replaces the previous
        /// animation instead of running alongside it.
        /// </summary>
        private Storyboard storyboard = new Storyboard();
        public EmulatorCard()
        {
            InitializeComponent();
        }

        private void amin_MouseEnter(object sender, MouseEventArgs e)
        {
            // The null check lets this handler be called directly with a null argument.
            if (e != null)
            {
                e.Handled = true;
            }
            amin.Visibility = Visibility.Visible;
            cardback.Visibility = Visibility.Visible;
            // Stopping and clearing first keeps children from piling up across repeated hovers,
            // since two fresh animations are added each time.
            storyboard.Stop();
            storyboard.Children.Clear();
            var animationshow2 = new DoubleAnimation();
            animationshow2.From = 0;
            animationshow2.To = 1;
            animationshow2.Duration = TimeSpan.FromSeconds(0.2);
            storyboard.Children.Add(animationshow2);
            Storyboard.SetTarget(animationshow2, cardback);
            Storyboard.SetTargetProperty(animationshow2, new PropertyPath(UIElement.OpacityProperty));
            var animationshow = new DoubleAnimation();
            animationshow.From = 0;
            animationshow.To = 0.4;
            animationshow.Duration = TimeSpan.FromSeconds(0.3);
            storyboard.Children.Add(animationshow);
            Storyboard.SetTarget(animationshow, amin);
            Storyboard.SetTargetProperty(animationshow, new PropertyPath(UIElement.OpacityProperty));
            storyboard.Begin();

        }

        private void amin_MouseLeave(object sender, MouseEventArgs e)
        {
            if (e != null)
            {
                e.Handled = true;
            }
            // Leaving collapses both elements at once, with no fade-out.
            amin.Visibility = Visibility.Collapsed;
            cardback.Visibility = Visibility.Collapsed;
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marked handled so the press does not bubble to parent elements; Link_Click does the
            // same.
            e.Handled = true;
            CardClick();
        }

        private void Link_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            CardClick();
        }
        private void CardClick()
        {
            CardInfoItem cardItem = this.DataContext as CardInfoItem;
            // The type check runs only for a non-null item. A null item falls to the next check,
            // which also rejects a missing tEmulator.
            if (cardItem != null && cardItem.eCardType != CardViewType.kEmulatorCard)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", $"PC模拟器卡片：异常，不是kEmulatorCard但是显示出来了", 2);
                return;
            }
            if (cardItem == null || cardItem.tEmulator == null)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", $"PC模拟器卡片：数据为空，点击不做上报", 2);
                return;
            }
            // Landing runs before the click report, and the report carries the card's position
            // index.
            cardItem.tEmulator.CardLanding();
            cardItem.tEmulator.ReportCardClick(cardItem.iIndexPos);
        }
    }
}
