/*
 * A personal info view whose constructor only loads its XAML and turns on layout rounding, so
 * control edges align with device pixels.
 */
using ZENROLIX.ViewModel;
using System.Windows.Controls;


namespace ZENROLIX.View
{
    /// <summary>
    /// PersonalInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class PersonalInfoView : UserControl
    {
        public PersonalInfoView()
        {
            InitializeComponent();

            //SnapsToDevicePixels 元素是否采用最适于显示的矢量呈现措施。 
            //UseLayoutRounding 渲染时是否使控件边界与设备像素对齐

            this.UseLayoutRounding = true;
        }
    }
}
