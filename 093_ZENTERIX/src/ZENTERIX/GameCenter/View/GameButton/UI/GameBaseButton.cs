using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.GameCenter.View.GameButton.UI
{
    /// <summary>
    /// The game button's base: the state, progress and clip its template and GameButton read, and
    /// Clicked, which the button view handles.
    /// </summary>
    public class GameBaseButton : Button
    {
        public static readonly DependencyProperty ButtonTypeProperty = DependencyProperty.Register(
            "ButtonType", typeof(ButtonType), typeof(GameBaseButton),
            new PropertyMetadata(ButtonType.normal, (d, e) => ((GameBaseButton)d).OnButtonTypeChanged?.Invoke((ButtonType)e.OldValue, (ButtonType)e.NewValue)));

        public static readonly DependencyProperty DownloadProgressProperty = DependencyProperty.Register(
            "DownloadProgress", typeof(double), typeof(GameBaseButton), new PropertyMetadata(0.0));

        public static readonly DependencyProperty ClipRectProperty = DependencyProperty.Register(
            "ClipRect", typeof(Geometry), typeof(GameBaseButton), new PropertyMetadata(null));

        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register(
            "BorderRadius", typeof(CornerRadius), typeof(GameBaseButton), new PropertyMetadata(new CornerRadius(0)));

        public event Action<ButtonType, ButtonType> OnButtonTypeChanged;

        public event RoutedEventHandler Clicked;

        public bool bButtonHover { get; set; }

        public ButtonType ButtonType
        {
            get { return (ButtonType)GetValue(ButtonTypeProperty); }
            set { SetValue(ButtonTypeProperty, value); }
        }

        public double DownloadProgress
        {
            get { return (double)GetValue(DownloadProgressProperty); }
            set { SetValue(DownloadProgressProperty, value); }
        }

        public Geometry ClipRect
        {
            get { return (Geometry)GetValue(ClipRectProperty); }
            set { SetValue(ClipRectProperty, value); }
        }

        public CornerRadius BorderRadius
        {
            get { return (CornerRadius)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }

        /// <summary>Progress in percent, kept within 0..100.</summary>
        public static double LimitProgress(double progress)
        {
            return Math.Max(0, Math.Min(100, progress));
        }

        protected override void OnClick()
        {
            base.OnClick();
            Clicked?.Invoke(this, new RoutedEventArgs());
        }
    }
}
