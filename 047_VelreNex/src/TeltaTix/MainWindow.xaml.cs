/*
 * Main window code-behind; it only builds the layout defined in XAML.
 */
using System.Windows;

namespace TeltaTix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
