/*
 * Code-behind that only loads the control's XAML and then turns on layout rounding, so element
 * bounds snap to whole device pixels.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// AssoDataStatisticsLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AssoDataStatisticsLayout : UserControl
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public AssoDataStatisticsLayout()
        {
            InitializeComponent();

            UseLayoutRounding = true;

        }


        #endregion
    }
}
