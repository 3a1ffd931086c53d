/*
 * Code-behind that only calls InitializeComponent to load its XAML and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CalroLia.UI
{
    /// <summary>
    /// PointExchangeItem.xaml 的交互逻辑
    /// </summary>
    public partial class PointExchangeItem : UserControl
    {
        public PointExchangeItem()
        {
            InitializeComponent();
        }
    }
}
