/*
 * A presenter item control whose code only loads its XAML and turns on layout rounding.
 */
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;
using Zenterix.MsgBus;

namespace Zenterix.SearchModel
{
    /// <summary>
    /// PresenterCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterCtrl : UserControl
    {
        public PresenterCtrl()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }
    }
}
