using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace ElmeRex
{
    /// <summary>
    /// The player's video window: black, borderless, owned by the client window whose handle the start
    /// arguments carry, with the BorderWindow frame around it.
    /// </summary>
    public class MainWindow : Window
    {
        public BorderWindow Border { get; }

        public MainWindow(IntPtr hOwner)
        {
            Title = "ElmeRex";
            WindowStyle = WindowStyle.None;
            ShowInTaskbar = false;
            Background = Brushes.Black;
            new WindowInteropHelper(this).Owner = hOwner;
            Border = new BorderWindow { MainWin = this };
        }
    }
}
