/*
 * Window code-behind that only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using Wup;

namespace Zenterix.AudioPlayer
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
