using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.WatchFrame.GiftWorldBanner.Ui
{
    /// <summary>
    /// Text drawn as a geometry filled with Foreground and outlined with Stroke, for names shown over
    /// effect pictures.
    /// </summary>
    public class OutlinedText : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(OutlinedText),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(OutlinedText),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(OutlinedText),
            new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.AffectsRender));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        private FormattedText CreateText()
        {
            return new FormattedText(Text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface("Microsoft YaHei"), 14, Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            FormattedText text = CreateText();
            return new Size(text.Width + 2, text.Height + 2);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Geometry geometry = CreateText().BuildGeometry(new Point(1, 1));
            drawingContext.DrawGeometry(Foreground, new Pen(Stroke, 1), geometry);
        }
    }
}
