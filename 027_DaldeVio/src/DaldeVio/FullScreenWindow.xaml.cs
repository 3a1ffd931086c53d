/*
 * WPF window that loads its XAML layout and hands its playContainer grid to callers.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio;

public partial class FullScreenWindow : Window
{
    public FullScreenWindow()
    {
        InitializeComponent();
    }

    public Grid GetPlayerContainer()
    {
        return playContainer;
    }
}
