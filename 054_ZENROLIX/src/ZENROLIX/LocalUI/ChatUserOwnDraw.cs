using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZENROLIX.Model;
using ZENROLIX.ViewModel;

namespace ZENROLIX.LocalUI
{
    /// <summary>
    /// The session list of the message tab (iDataType 1, friends) or the stranger tab (0): one
    /// ChatUserOwnDrawSelItem per session, each drawn by DrawItem. SetScrollView with a scroll
    /// viewer joins the list to IMVM, which refreshes it; with null it leaves.
    /// </summary>
    public class ChatUserOwnDraw : StackPanel
    {
        private ScrollViewer _scrollView = null;
        private int _dataType = 1;
        private int _selectIndex = -1;
        private bool _bRefreshing = false;
        private ChatUserImageCacheHelp _imgCache = new ChatUserImageCacheHelp();
        private readonly Typeface _typeface = new Typeface("微软雅黑");
        const int _itemHeight = 60;

        public void SetScrollView(ScrollViewer sv, int iDataType)
        {
            var vm = IMVM.Instance;
            _scrollView = sv;
            if (sv == null)
            {
                if (vm._friendMsgCtrl == this)
                    vm._friendMsgCtrl = null;
                if (vm._strangerMsgCtrl == this)
                    vm._strangerMsgCtrl = null;
                return;
            }
            _dataType = iDataType;
            if (iDataType == 1)
                vm._friendMsgCtrl = this;
            else
                vm._strangerMsgCtrl = this;
            RefreshUI();
        }

        private IList<MsgSession> Sessions()
        {
            return _dataType == 1 ? IMVM.Instance.vFriendMsgSession : IMVM.Instance.vStrangerMsgSession;
        }

        public void RefreshUI()
        {
            // Checking a row raises its group's Checked/Unchecked, which call back here.
            if (_bRefreshing)
                return;
            _bRefreshing = true;
            try
            {
                var vm = IMVM.Instance;
                var sessions = Sessions();
                while (Children.Count > sessions.Count)
                {
                    Children.RemoveAt(Children.Count - 1);
                }
                for (int i = 0; i < sessions.Count; i++)
                {
                    ChatUserOwnDrawSelItem item;
                    if (i < Children.Count)
                    {
                        item = (ChatUserOwnDrawSelItem)Children[i];
                    }
                    else
                    {
                        item = new ChatUserOwnDrawSelItem();
                        item.Height = _itemHeight;
                        item.SetParent(this);
                        item.SetDataContex(ref vm, ref _imgCache, _dataType);
                        Children.Add(item);
                    }
                    item.SetShowInfo(sessions[i], i);
                    item.IsChecked = sessions[i].bChecked;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ChatUserOwnDraw RefreshUI: " + ex.Message);
            }
            finally
            {
                _bRefreshing = false;
            }
        }

        public void SetShowIndex(int index)
        {
            _selectIndex = index;
            RefreshUI();
        }

        public void SetSelected(int index)
        {
            _selectIndex = index;
            var sessions = Sessions();
            for (int i = 0; i < sessions.Count; i++)
            {
                sessions[i].bChecked = i == index;
            }
            RefreshUI();
        }

        public void AutoScrollToSelect()
        {
            if (_scrollView == null || _selectIndex < 0)
                return;
            double top = _selectIndex * _itemHeight;
            if (top < _scrollView.VerticalOffset || top + _itemHeight > _scrollView.VerticalOffset + _scrollView.ViewportHeight)
            {
                _scrollView.ScrollToVerticalOffset(top);
            }
        }

        public void CleanCache()
        {
            Children.Clear();
            lock (_imgCache._cacheLock)
            {
                _imgCache._imgCache.Clear();
            }
        }

        /// <summary>
        /// Draws one row: the checked background, the avatar once cached, the title, the latest
        /// message and the unread count.
        /// </summary>
        public void DrawItem(ref DrawingContext dc, ref MsgSession info, Rect rc, bool bDrawBackground)
        {
            if (dc == null || info == null)
                return;
            var dpi = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            if (bDrawBackground)
            {
                var bg = info.bChecked ? new SolidColorBrush(Color.FromRgb(0x33, 0x33, 0x3a)) : Brushes.Transparent;
                dc.DrawRectangle(bg, null, rc);
            }
            var avatarRect = new Rect(rc.X + 12, rc.Y + 10, 40, 40);
            BitmapSourceOrNull(info.sIcon, out var img);
            if (img != null)
            {
                dc.PushClip(new EllipseGeometry(avatarRect));
                dc.DrawImage(img, avatarRect);
                dc.Pop();
            }
            var title = new FormattedText(info.sTitle ?? "", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 14, Brushes.White, dpi);
            title.MaxTextWidth = Math.Max(1, rc.Width - 100);
            title.MaxLineCount = 1;
            title.Trimming = TextTrimming.CharacterEllipsis;
            dc.DrawText(title, new Point(rc.X + 62, rc.Y + 10));
            var latest = new FormattedText(info.sLatestMsgData ?? "", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 12, Brushes.Gray, dpi);
            latest.MaxTextWidth = Math.Max(1, rc.Width - 100);
            latest.MaxLineCount = 1;
            latest.Trimming = TextTrimming.CharacterEllipsis;
            dc.DrawText(latest, new Point(rc.X + 62, rc.Y + 32));
            if (info.iNewMsgCount > 0)
            {
                var count = new FormattedText(info.iNewMsgCount > 99 ? "99+" : info.iNewMsgCount.ToString(), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 11, Brushes.White, dpi);
                var center = new Point(rc.Right - 24, rc.Y + 36);
                dc.DrawEllipse(Brushes.OrangeRed, null, center, Math.Max(8, count.Width / 2 + 4), 8);
                dc.DrawText(count, new Point(center.X - count.Width / 2, center.Y - count.Height / 2));
            }
        }

        private void BitmapSourceOrNull(string url, out ImageSource img)
        {
            img = null;
            if (string.IsNullOrEmpty(url))
                return;
            lock (_imgCache._cacheLock)
            {
                if (_imgCache._imgCache.TryGetValue(url, out var bmp))
                    img = bmp;
            }
        }
    }
}
