/*
 * Sizes one match card to fit its tab's width. On Loaded the card subscribes to the view model's
 * ChangeTabSizeAction and sizes itself at once if its VirtualizingItemsControlEX already has a
 * width; on Unloaded it unsubscribes. The resize handler derives cards per row, keeps the image at
 * the 245:141 ratio, and writes the item size into static fields shared by every card and into the
 * view model's VirItemSize.
 */
using Zenterix.MatchPage.Controls;
using Zenterix.MatchPage.ViewModel;
using System.Windows.Controls;

namespace Zenterix.MatchPage
{
    /// <summary>
    /// MatchCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class MatchCtrl : UserControl
    {

        //默认宽高间距，缩放根据实际宽度动态计算缩放是间距不变
        public static readonly double _normalWidth = 245;

        public static readonly double _normalHeight = 141;

        public static readonly double _normalMargin = 10;

        //单个Item宽度
        public static double ItemWidth = 245;

        //单个Item高度
        public static double ItemHeight = 255 - 46;

        //单个卡片的高度
        public static double ItemImageHeight = 141;

        //每行个数
        public static int LineNum = 0;

        /// <summary>
        /// MarginHor is added to item width and MarginVer to item height in the resize handler.
        /// </summary>
        public static double MarginHor = 10;

        public static double MarginVer = 12;

        public MatchCtrl()
        {
            InitializeComponent();
            Loaded += new System.Windows.RoutedEventHandler(MatchCtrl_Loaded);
            Unloaded += new System.Windows.RoutedEventHandler(MatchCtrl_Unloaded);
        }
        /// <summary>
        /// Returns the nearest visual-tree ancestor of type T, or null once the root is passed
        /// without a match.
        /// </summary>
        public static T FindParent<T>(System.Windows.DependencyObject child) where T : System.Windows.DependencyObject
        {
            System.Windows.DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child);
            if (parentObject == null)
                return null;
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {

                return FindParent<T>(parentObject);
            }
        }
        /// <summary>
        /// The new delegate compares equal to the one added in Loaded, so removal works and the
        /// singleton stops calling into this card.
        /// </summary>
        private void MatchCtrl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CompetitionViewModel.Instance().ChangeTabSizeAction -= new System.Action<double, double>(GameCtrl_ChangeTabSizeAction);
        }

        private void MatchCtrl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

            CompetitionViewModel.Instance().ChangeTabSizeAction += new System.Action<double, double>(GameCtrl_ChangeTabSizeAction);
            // Sizing now covers cards created after the last size change, which would otherwise
            // stay unsized until the next one.
            VirtualizingItemsControlEX virtualizingItemsControlEX = FindParent<VirtualizingItemsControlEX>(this);
            if (virtualizingItemsControlEX != null)
            {
                if (virtualizingItemsControlEX.ActualWidth != 0)
                {
                    GameCtrl_ChangeTabSizeAction(virtualizingItemsControlEX.ActualWidth, virtualizingItemsControlEX.ActualHeight);
                }
            }
        }
        //Tab大小变化时，根据Tab大小计算缩放比，保障支持多窗口样式下自动匹配大小
        private void GameCtrl_ChangeTabSizeAction(double newWidth, double newHeight)
        {
            try
            {
                if (newWidth == 0)
                {
                    LogHelper.LogError("赛事页tab宽度初始化为0，无法初始化卡片大小");
                    return;
                }
                // Example: if newWidth minus MatchPanel._normalGap is 1000, lineCard = 1000 / 245
                // = 4, width = 1000 / 4 - 10 = 240, height = 240 * 141 / 245 ≈ 138.1. Below 245
                // usable pixels lineCard is 0 and the integer division throws
                // DivideByZeroException, which the catch logs.
                int lineCard = (int)((int)(newWidth - MatchPanel._normalGap) / _normalWidth);
                int width = (int)((int)(newWidth - MatchPanel._normalGap) / lineCard - _normalMargin);

                double height = width * _normalHeight / _normalWidth;
                var viewModel = CompetitionViewModel.Instance();
                //设置图片大小
                GameImg.Width = width;
                GameImg.Height = height;
                BlackBG.Width = width;
                BlackBG.Height = height;
                //更改剪辑大小
                ClipBorder.Rect = new System.Windows.Rect(0, 0, width, 56 + height);
                BorderShadow.Width = width;
                BorderShadow.Height = 56 + height;
                // Every card writes the same values here, computed from the same width.
                LineNum = lineCard;

                ItemWidth = width + MarginHor;

                ItemImageHeight = height;
                ItemHeight = height + 56 + MarginVer;



                viewModel.VirItemSize = new System.Windows.Size(ItemWidth, ItemHeight);
            }
            catch (System.Exception ec)
            {
                LogHelper.LogError(ec.Message);
            }
        }

        private void bgBorder_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            CompetitionViewModel.Instance().LiveGameCommand(sender);
        }
    }
}
