using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.PKPanel.UI
{
    /// <summary>
    /// The digit of the last ten seconds of a PK round. PKViewModel calls it from its timer
    /// thread, so the change goes through the dispatcher.
    /// </summary>
    public class NumAnimationControl : UserControl
    {
        private readonly TextBlock numText = new TextBlock
        {
            FontSize = 48,
            FontWeight = FontWeights.Bold,
            Foreground = Brushes.White,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
        };

        public NumAnimationControl()
        {
            Content = numText;
            Visibility = Visibility.Collapsed;
            IsHitTestVisible = false;
        }

        // 0 hides the digit
        public void ShowNumAnimation(int num)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                numText.Text = num > 0 ? num.ToString() : string.Empty;
                Visibility = num > 0 ? Visibility.Visible : Visibility.Collapsed;
            }));
        }
    }
}
