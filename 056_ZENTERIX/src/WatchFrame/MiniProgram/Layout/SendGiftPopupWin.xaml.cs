/*
 * A gift-confirmation dialog showing a gift image, count, name and extension name as dependency
 * properties bound to itself. `GiftDescription` joins count and name into one caption on each
 * read. The send button sets `DialogResult` to true. The close and refuse buttons set it to false.
 * Each of the three buttons then closes the window.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using Zenterix.UiComponent;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
    /// <summary>
    /// 赠送道具引导窗口
    /// </summary>
    public partial class SendGiftPopupWin 
        : MovableWindow
    {
        /// <summary>
        /// GiftImageProperty的依赖属性
        /// </summary>
 		public static readonly DependencyProperty GiftImageProperty   = DependencyProperty.Register("GiftImage", typeof(BitmapImage), typeof(SendGiftPopupWin), new PropertyMetadata(null));
        /// <summary>
        /// Count defaults to 0, so an unset count shows as "0" in `GiftDescription`.
        /// </summary>
        public static readonly DependencyProperty GiftCountProperty   = DependencyProperty.Register("GiftCount", typeof (int), typeof (SendGiftPopupWin), new PropertyMetadata(0));
		public static readonly DependencyProperty ExtNameProperty     = DependencyProperty.Register("ExtName", typeof(string), typeof(SendGiftPopupWin), new PropertyMetadata(null));
		public static readonly DependencyProperty GiftNameProperty    = DependencyProperty.Register("GiftName", typeof(string), typeof(SendGiftPopupWin), new PropertyMetadata(null));

		/// <summary>
		/// 获取或设置GiftImage依赖属性
		/// </summary>
		public BitmapImage GiftImage
		{
			get { return (BitmapImage)GetValue(GiftImageProperty); }
			set { SetValue(GiftImageProperty, value); }
		}

        /// <summary>
        /// 礼物数量
        /// </summary>
	    public int GiftCount
	    {
            get { return (int)GetValue(GiftCountProperty); }
            set { SetValue(GiftCountProperty, value); }
	    }

        /// <summary>
        /// 小程序名称
        /// </summary>
        public string ExtName
        {
            get { return (string)GetValue(ExtNameProperty); }
            set { SetValue(ExtNameProperty, value); }
        }

        /// <summary>
        /// 获取或设置GiftName依赖属性
        /// </summary>
        public string GiftName
		{
			get { return (string)GetValue(GiftNameProperty); }
			set { SetValue(GiftNameProperty, value); }
		}

        /// <summary>
        /// 礼物说明
        /// </summary>
        public string GiftDescription
		{
            // Built from the current values on each read. It is a plain property rather than a
            // dependency property, so it carries no change notification of its own. Example:
            // `GiftCount` 3 and `GiftName` "rose" give "3个rose". A null `GiftName` gives "3个".
            get { return $"{GiftCount}个{GiftName}"; }
		}

        public SendGiftPopupWin()
        {
            // Components are created first, then the window becomes its own data context for the
            // bindings.
            InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// 点击关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void OnClickClose(object sender, RoutedEventArgs e)
		{
            // False marks the dialog as dismissed without sending, the same result as refusing.
            DialogResult = false;
            Close();
		}

        /// <summary>
        /// 点击确认赠送窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnClickSendGift(object sender, RoutedEventArgs e)
		{
            // True is the only outcome that signals the gift should be sent.
            DialogResult = true;
            Close();
		}

        /// <summary>
        /// 点击取消赠送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnClickRefuse(object sender, RoutedEventArgs e)
		{
            // Refusing reports false, exactly like the close button.
            DialogResult = false;
            Close();
		}
    }
}
