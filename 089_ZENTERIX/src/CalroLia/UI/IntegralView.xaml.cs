/*
 * Code-behind that only loads the view's XAML and adds no behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace CalroLia.UI
{
    /// <summary>
    /// IntegralView.xaml 的交互逻辑
    /// </summary>
    public partial class IntegralView : UserControl
    {
        public IntegralView()
        {
            InitializeComponent();
        }
    }
}
