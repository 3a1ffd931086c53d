/*
 * Code-behind for a WPF user control that loads its XAML-defined content and turns on layout
 * rounding, so element edges snap to whole device pixels.
 */
using Zenterix.Component;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace Zenterix.ViewFrame.NavView
{
    /// <summary>
    /// GamesView.xaml 的交互逻辑
    /// </summary>
    public partial class GamesView : UserControl
    {
        public GamesView()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
