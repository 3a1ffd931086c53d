using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.MatchPage.ViewModel;

namespace Zenterix.MatchPage.LocalUI
{
    /// <summary>
    /// The schedule row of the match page, drawn in OnRender from the view model's shown schedule
    /// cards; the avatars come from MathScribeCacheHelp, which repaints when a download ends.
    /// </summary>
    public class MathScribeOwnDraw : UserControl
    {
        public CompetitionViewModel vm = null;
        public FrameworkElement _parentCtrl = null;
        public MathScribeCacheHelp _imgCache = new MathScribeCacheHelp();
        public Typeface _typeface = new Typeface("微软雅黑");
        // The card is 310 wide with the margin of 10 on both sides, as the view model sizes it.
        public int _itemWidth = 290;
        public int _span = 20;
        public int _avatarSize = 40;

        public void SetParent(FrameworkElement parentCtrl)
        {
            try
            {
                if (parentCtrl == null)
                {
                    if (vm != null && vm._mathScribeCtrl == this)
                    {
                        vm._mathScribeCtrl = null;
                    }
                    if (_parentCtrl != null)
                    {
                        _parentCtrl.SizeChanged -= OnSizeChanged;
                        _parentCtrl = null;
                    }
                    return;
                }
                _parentCtrl = parentCtrl;
                vm = CompetitionViewModel.Instance();
                vm._mathScribeCtrl = this;
                _parentCtrl.SizeChanged += OnSizeChanged;
                _imgCache.SetLimitWidth(_avatarSize);
                _imgCache.SetLoadedFinish((o) => Dispatcher.BeginInvoke(new Action(InvalidateVisual)));
                UpdataRow();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdataRow();
        }

        public void CleanCache()
        {
            _imgCache.CleanUp();
        }

        public void UpdataRow()
        {
            if (vm == null || _parentCtrl == null)
            {
                return;
            }
            Width = _parentCtrl.ActualWidth;
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            if (vm == null || vm.vShowScheduleList == null)
            {
                return;
            }
            Brush text = SkinHelper.bDarkSkin ? Brushes.White : Brushes.Black;
            double dpi = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            for (int i = 0; i < vm.vShowScheduleList.Count; i++)
            {
                var data = vm.vShowScheduleList[i];
                Rect rt = new Rect(i * (_itemWidth + _span), 0, _itemWidth, Math.Max(ActualHeight, 80));
                dc.DrawRectangle(Brushes.Transparent, new Pen(Brushes.Gray, 1), rt);
                DrawText(dc, data.sStartTimeForShow + " " + data.sMatchStatus, rt.X + 10, rt.Y + 8, 12, text, dpi);
                if (data.eItemType == CompetitionViewModel.ScheduleItemType.kIsVs)
                {
                    DrawAvatar(dc, data.sTeamAAvatar, new Rect(rt.X + 10, rt.Y + 30, _avatarSize, _avatarSize));
                    DrawAvatar(dc, data.sTeamBAvatar, new Rect(rt.Right - 10 - _avatarSize, rt.Y + 30, _avatarSize, _avatarSize));
                    DrawText(dc, data.sTeamAName + " VS " + data.sTeamBName, rt.X + 60, rt.Y + 40, 14, text, dpi);
                }
                else
                {
                    DrawAvatar(dc, data.sMatchAvatar, new Rect(rt.X + 10, rt.Y + 30, _avatarSize, _avatarSize));
                    DrawText(dc, data.sTitle, rt.X + 60, rt.Y + 40, 14, text, dpi);
                }
            }
        }

        private void DrawAvatar(DrawingContext dc, string url, Rect rt)
        {
            BitmapImage bmp = _imgCache.url2BitmapImage(url, null);
            if (bmp != null)
            {
                dc.DrawImage(bmp, rt);
            }
        }

        private void DrawText(DrawingContext dc, string s, double x, double y, double size, Brush brush, double dpi)
        {
            var ft = new FormattedText(s ?? "", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, _typeface, size, brush, dpi);
            ft.MaxTextWidth = _itemWidth - 70;
            ft.MaxLineCount = 1;
            ft.Trimming = TextTrimming.CharacterEllipsis;
            dc.DrawText(ft, new Point(x, y));
        }
    }
}
