/*
 * A contacts list view that calls IMVM.Instance.ReqRelationList(1) whenever its list is scrolled
 * to the bottom.
 */
using System.Windows;
using System.Windows.Controls;
using ZENROLIX.ViewModel;

namespace ZENROLIX.View
{
    /// <summary>
    /// TabSubContacts.xaml 的交互逻辑
    /// </summary>
    public partial class TabSubContacts : System.Windows.Controls.UserControl
    {
        public TabSubContacts()
        {
            InitializeComponent();

            //SnapsToDevicePixels 元素是否采用最适于显示的矢量呈现措施。 
            //UseLayoutRounding 渲染时是否使控件边界与设备像素对齐

            this.UseLayoutRounding = true;
        }

        private void Contacts_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                var scv = e.OriginalSource as ScrollViewer;
                if (scv == null)
                    return;

                // The offset and ScrollableHeight must both be non-zero and equal. A list that
                // fits without scrolling therefore never triggers a request, while 250 of 250
                // does; the argument 1 is passed as is.
                if (scv.VerticalOffset != 0 && scv.ScrollableHeight != 0 && scv.VerticalOffset == scv.ScrollableHeight)
                {
                    IMVM.Instance.ReqRelationList(1);
                }
            }
            catch
            {
            }
        }
    }
}
