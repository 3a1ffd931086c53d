/*
 * A search results view with two scrolling lists, for anchors and for users, that share one
 * handler. Reaching the bottom of either list calls ReqSearch with IMVM.Instance.sSearchInput and
 * true, whereas the search box passes false.
 */
using System.Windows.Controls;
using ZENROLIX.ViewModel;

namespace ZENROLIX.View
{
    /// <summary>
    /// SearchResultView.xaml 的交互逻辑
    /// </summary>
    public partial class SearchResultView : UserControl
    {
        public SearchResultView()
        {
            InitializeComponent();
            //SnapsToDevicePixels 元素是否采用最适于显示的矢量呈现措施。 
            //UseLayoutRounding 渲染时是否使控件边界与设备像素对齐
            this.UseLayoutRounding = true;
        }

        private void SearchAnchor_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                SearchScrollImpl(sender, e);
            }
            catch
            {
            }

        }

        private void SearchUser_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                SearchScrollImpl(sender, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both scroll handlers route here, so the two lists trigger the same request.
        /// </summary>
        private void SearchScrollImpl(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                var scv = e.OriginalSource as ScrollViewer;
                if (scv == null)
                    return;

                // The offset and ScrollableHeight must both be non-zero and equal. A short list at
                // 0 of 0 does nothing, while 480 of 480 triggers a search.
                if (scv.VerticalOffset != 0 && scv.ScrollableHeight != 0 && scv.VerticalOffset == scv.ScrollableHeight)
                {
                    IMVM.Instance.ReqSearch(IMVM.Instance.sSearchInput, true);
                }
            }
            catch
            {
            }
        }
    }
}
