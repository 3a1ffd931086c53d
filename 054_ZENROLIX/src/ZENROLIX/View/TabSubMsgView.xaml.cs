using System.Windows.Controls;

namespace ZENROLIX.View
{
    /// <summary>
    /// TabSubMsgView.xaml 的交互逻辑
    /// </summary>
    public partial class TabSubMsgView : UserControl
    {
        public TabSubMsgView()
        {
            // Only builds the layout and sets layout rounding; selection is set from outside.
            InitializeComponent();
            //SnapsToDevicePixels 元素是否采用最适于显示的矢量呈现措施。 
            //UseLayoutRounding 渲染时是否使控件边界与设备像素对齐
            this.UseLayoutRounding = true;
        }
    }
}
