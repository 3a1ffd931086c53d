using System.Windows;

namespace SynoTec
{
    /// <summary>
    /// The process's hidden main window; the applet windows are opened by the pipe's messages.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
