namespace Zenterix.ClassContainer.Ui
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Zenterix.ClassContainer.ViewModel;

    /// <summary>
    /// The tile under the mouse, drawn over PageOwnDraw in its hover look; a click on it opens
    /// the game's lives.
    /// </summary>
    public class PageOwnDrawSelItem : UserControl
    {
        private ClassViewModel vm;
        private ImageCacheHelp _imgCache;
        private GameFixInfo _info;
        private BitmapImage _shadowImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.ViewFrame.ClassPage;Component/Resources/shadow.png"));
        private BitmapImage _makeImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.ViewFrame.ClassPage;Component/Resources/make.png"));
        private BitmapImage _defaultClassImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.ViewFrame.ClassPage;Component/Resources/default_class_image.png"));
        private Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

        public PageOwnDrawSelItem()
        {
            Background = Brushes.Transparent;
            Cursor = Cursors.Hand;
            MouseLeftButtonDown += OnMouseLeftButtonDown;
        }

        public void SetDataContex(ref ClassViewModel vm, ref ImageCacheHelp imgCache)
        {
            this.vm = vm;
            _imgCache = imgCache;
        }

        public void SetShowInfo(GameFixInfo info)
        {
            _info = info;
            InvalidateVisual();
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            vm?.ClassCtrlCommand?.Execute(_info);
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);
                if (_info == null || _imgCache == null)
                {
                    return;
                }

                dc.DrawImage(_shadowImage, new Rect(0, 0, 140, 239));
                dc.PushOpacityMask(new ImageBrush(_makeImage));
                dc.DrawImage(_imgCache.url2BitmapImage(_info.sImageUrl, _defaultClassImage), new Rect(7, 7, 124, 185));
                dc.Pop();

                FormattedText text = new FormattedText(_info.sGameFullName, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    _typeface, 12, new SolidColorBrush(Color.FromRgb(255, 150, 0)));
                text.MaxTextWidth = 108;
                text.MaxLineCount = 1;
                text.Trimming = TextTrimming.CharacterEllipsis;
                dc.DrawText(text, new Point(7 + Math.Max(0, (124 - text.WidthIncludingTrailingWhitespace) / 2), 7 + 196));
            }
            catch (Exception) { }
        }
    }
}
