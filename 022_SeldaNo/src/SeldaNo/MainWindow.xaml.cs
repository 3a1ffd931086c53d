/*
 * Hides the window as soon as its XAML content is initialized.
 */
using System.Windows;
using System.Windows.Controls;

namespace SeldaNo
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.Hide();
        }
    }
}
