/*
 * WPF user control that sets the shared IMVM instance as its data context before loading its XAML,
 * then rounds layout to whole pixels.
 */
using Zenterix.IMEx.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.IMEx
{
    /// <summary>
    /// EntryLayout.xaml 的交互逻辑
    /// </summary>
    public partial class EntryLayout : UserControl
    {
        public EntryLayout()
        {
            DataContext = IMVM.Instance;
            InitializeComponent();
            UseLayoutRounding = true;
        }
    }
}
