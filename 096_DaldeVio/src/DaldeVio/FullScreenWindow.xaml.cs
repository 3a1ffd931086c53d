/*
 * WPF window code-behind that loads its XAML and hands out the playContainer grid for a player to
 * be placed in.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio
{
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
}
