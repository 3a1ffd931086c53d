/*
 * A gift-sending dialog shows a gift image, count, name and another name, all bound to its own
 * dependency properties through the DataContext. Send closes it with a true DialogResult, and
 * close and refuse both close it with false, so a caller can only tell sending apart from not
 * sending.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using SynoTec.MiniProgram.UI;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// SendGiftPopupWin.xaml 的交互逻辑
    /// </summary>
    public partial class SendGiftPopupWin : MovableWindow
    {
        public static readonly DependencyProperty GiftImageProperty = DependencyProperty.Register("GiftImage", typeof(BitmapImage), typeof(SendGiftPopupWin)
,            new PropertyMetadata(null));

        /// <summary>
        /// Defaults to 0, so GiftDescription reads "0个" plus the name until a count is set.
        /// </summary>
        public static readonly DependencyProperty GiftCountProperty = DependencyProperty.Register("GiftCount", typeof(int), typeof(SendGiftPopupWin)
, new PropertyMetadata(0));

        public static readonly DependencyProperty ExtNameProperty = DependencyProperty.Register("ExtName", typeof(string), typeof(SendGiftPopupWin)
,            new PropertyMetadata(null));

        public static readonly DependencyProperty GiftNameProperty = DependencyProperty.Register("GiftName", typeof(string), typeof(SendGiftPopupWin)
            , new PropertyMetadata(null));

        public BitmapImage GiftImage
        {
            get => (BitmapImage)GetValue(GiftImageProperty);
            set => SetValue(GiftImageProperty, value);
        }

        public int GiftCount
        {
            get => (int)GetValue(GiftCountProperty);
            set => SetValue(GiftCountProperty, value);
        }

        public string ExtName
        {
            get => (string)GetValue(ExtNameProperty);
            set => SetValue(ExtNameProperty, value);
        }

        public string GiftName
        {
            get => (string)GetValue(GiftNameProperty);
            set => SetValue(GiftNameProperty, value);
        }

        /// <summary>
        /// Built from the current values on each read, e.g. GiftCount 3 with GiftName "X" gives
        /// "3个X". It raises no change notification, so a binding shows whatever value it read at
        /// evaluation time.
        /// </summary>
        public string GiftDescription => $"{GiftCount}个{GiftName}";

        public SendGiftPopupWin()
        {
            InitializeComponent();
            // Self as DataContext lets the XAML bind directly to GiftImage, GiftCount, ExtName,
            // GiftName and GiftDescription.
            DataContext = this;
        }

        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        public void OnClickSendGift(object sender, RoutedEventArgs e)
        {
            // The only path that returns true to the caller.
            DialogResult = true;
            Close();
        }

        public void OnClickRefuse(object sender, RoutedEventArgs e)
        {
            // Refusing yields the same false result as closing the window.
            DialogResult = false;
            Close();
        }
    }
}
