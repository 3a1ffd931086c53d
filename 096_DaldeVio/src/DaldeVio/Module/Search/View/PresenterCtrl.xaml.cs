/*
 * A search-result card control with no code-behind behavior; it loads its markup and declares
 * static sizing values that every instance shares, the mutable ones starting at zero.
 */
using DaldeVio.Module.Search.ViewModel;
using BelvaTra.Report;
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Module.Search.View
{
    /// <summary>
    /// PresenterCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterCtrl : UserControl
    {
        public static readonly double _normalWidth = 170;
        public static readonly double _normalMargin = 17;
        public static double ItemWidth = 0.0;
        public static double ItemHeight = 0.0;
        public static int LineNum = 0;
        public static double MarginHor = 0.0;
        public PresenterCtrl()
        {
            InitializeComponent();
        }

    }
}
