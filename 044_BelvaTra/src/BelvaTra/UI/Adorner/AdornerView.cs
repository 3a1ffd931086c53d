using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace BelvaTra.UI.Adorner
{
    /// <summary>
    /// A hover view shown in the adorner layer over a card: it holds one page view, fades in each
    /// time it is shown and reports when the mouse leaves it.
    /// </summary>
    public class AdornerView : ContentControl
    {
        private Duration _fadeDuration = new Duration(TimeSpan.Zero);

        public Action OnMouseLeaveAction { get; set; }

        public AdornerView()
        {
            Loaded += (s, e) =>
            {
                if (_fadeDuration.TimeSpan > TimeSpan.Zero)
                {
                    BeginAnimation(OpacityProperty, new DoubleAnimation(0, 1, _fadeDuration));
                }
            };
        }

        public void SetPageView(FrameworkElement view)
        {
            Content = view;
        }

        /// <summary>
        /// Length of the fade-in, in seconds.
        /// </summary>
        public void InitAnimation(double seconds)
        {
            _fadeDuration = new Duration(TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// Sizes the view to the card it covers, grown by the given fractions (0.06 = 6% wider).
        /// </summary>
        public void ChangeSize(double width, double height, double growWidth, double growHeight)
        {
            Width = width * (1 + growWidth);
            Height = height * (1 + growHeight);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            OnMouseLeaveAction?.Invoke();
        }
    }
}
