using System.Windows.Controls;
using ZENTERIX;

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// The gift banners BannerFlyoutViewModel inserts: the latest _maxRow gifts, one a row.
    /// </summary>
    public partial class BannerFlyoutCtrl : UserControl
    {
        public const int _maxRow = 3;

        public BannerFlyoutCtrl()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            RowPanel.Children.Clear();
        }

        public void InsertAnim(int iEffectType, int iSubLevelType, int iPropId, int iPropCount, string sNick, NobleLevelInfo tNobleLevel, uint iUserid = 0, int iComboCount = 0)
        {
            if (RowPanel.Children.Count >= _maxRow)
            {
                RowPanel.Children.RemoveAt(0);
            }
            RowPanel.Children.Add(new TextBlock { Text = string.Format("{0} x{1}", sNick, iPropCount), Tag = iPropId });
        }
    }
}
