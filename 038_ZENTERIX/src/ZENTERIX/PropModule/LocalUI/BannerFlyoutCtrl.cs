using System;
using System.Windows.Controls;
using System.Windows.Threading;
using ZENTERIX;

namespace Zenterix.PropModule.LocalUI
{
    /// <summary>
    /// Gift banners that fly over the chat: each inserted line shows for a while, the newest on top.
    /// </summary>
    public class BannerFlyoutCtrl : UserControl
    {
        private static readonly TimeSpan kShowTime = TimeSpan.FromSeconds(5);
        // Lines beyond this push the oldest out.
        internal const int kMaxLines = 3;

        private readonly StackPanel _panel = new StackPanel();

        public BannerFlyoutCtrl()
        {
            Content = _panel;
        }

        public void InsertAnim(int iColorEffectType, int iSubLevelType, int iItemType, int iItemCount, string sSenderNick, NobleLevelInfo tNobleLevel,
            uint uSenderUid, int iItemGroup, long lStreamId)
        {
            TextBlock line = new TextBlock
            {
                Text = string.Format("{0} 送出 {1}个{2}", sSenderNick, iItemCount, ViewModel.PropBarVM.Instance.GetPropName(iItemType)),
                Tag = iColorEffectType,
            };
            _panel.Children.Insert(0, line);
            while (_panel.Children.Count > kMaxLines)
            {
                _panel.Children.RemoveAt(_panel.Children.Count - 1);
            }
            DispatcherTimer timer = new DispatcherTimer { Interval = kShowTime };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                _panel.Children.Remove(line);
            };
            timer.Start();
        }

        public void Clear()
        {
            _panel.Children.Clear();
        }
    }
}
