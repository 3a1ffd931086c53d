/*
 * Card view for an emulator entry: a mouse down on the grid or a link click runs CardClick, which
 * checks the DataContext, then opens the card's landing and reports the click. Hovering over the
 * amin element fades it in over 0.3 seconds using one reused storyboard, and leaving collapses it
 * at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using PriviZa;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.ViewModel;

namespace Zenterix.HomePageEx2.UI
{
    /// <summary>
    /// EmulatorCard.xaml 的交互逻辑
    /// </summary>
    public partial class EmulatorCard : UserControl
    {
        /// <summary>
        /// Shared by every mouse-enter, so each new fade replaces the previous one.
        /// </summary>
        Storyboard storyboard = new Storyboard();
        public EmulatorCard()
        {
            InitializeComponent();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            CardClick();
        }

        private void Link_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            CardClick();
        }

        /// <summary>
        /// A card of another type is rejected before the null check; null info or a null tEmulator
        /// is rejected next, and neither case reports a click.
        /// </summary>
        private void CardClick()
        {
            CardInfo info = DataContext as CardInfo;
            if (info != null && info.eCardType != CardType.kEmulatorCard)
            {
                LogHelper.AdvLogError(CardType.kEmulatorCard.ToString(), "异常，不是kEmulatorCard但是显示出来了", (int)(kEmReportErrorCode.emIllegalDataError));
                return;
            }
            if (info == null || info.tEmulator == null)
            {
                LogHelper.AdvLogError(CardType.kEmulatorCard.ToString(), "异常，数据为空，点击不做上报", (int)(kEmReportErrorCode.emIllegalDataError));
                return;
            }

            // The landing runs before the click report, which passes the card's position index.
            info.tEmulator.CardLanding();
            info.tEmulator.ReportCardClick(info.iIndexPos);
        }

        private void amin_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    e.Handled = true;
                }
                amin.Visibility = Visibility.Visible;
                // Stopping and clearing before adding a new animation keeps repeated enters from
                // stacking animations on Opacity.
                storyboard.Stop();
                storyboard.Children.Clear();
                DoubleAnimation opacityAnimation = new DoubleAnimation();
                // Starting from 0 makes each enter restart the fade from fully transparent, even
                // if an earlier fade was only part way through.
                opacityAnimation.From = 0;
                opacityAnimation.To = 1;
                opacityAnimation.Duration = TimeSpan.FromSeconds(0.3);
                storyboard.Children.Add(opacityAnimation);
                Storyboard.SetTarget(opacityAnimation, amin);
                Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath(Grid.OpacityProperty));
                storyboard.Begin();
            }
            catch (Exception ex)
            {
                //因为涉及到动画暂时做出此处理，如有问题但是不会导致卡片丢失
                LogHelper.AdvLogError(CardType.kEmulatorCard.ToString(), ex.ToString(), (int)(kEmReportErrorCode.emIllegalDataError));
            }
        }

        private void amin_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    e.Handled = true;
                }
                // Collapses without a fade and without stopping the storyboard; the next enter
                // restarts the fade from 0.
                amin.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(CardType.kEmulatorCard.ToString(), ex.ToString(), (int)(kEmReportErrorCode.emIllegalDataError));
            }
        }
    }
}
