/*
 * Code-behind for a XAML control that sets its data context to the shared WelfareVm.Instance, so
 * its bindings read the same view model object that the welfare window uses.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.UI;
using CalroLia.Common;
using CalroLia.Model;
using CalroLia.UI;
using CalroLia.ViewModel;

namespace CalroLia
{
    /// <summary>
    /// TreasureBoxEntrance.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureBoxEntrance
    {
        public TreasureBoxEntrance()
        {
            InitializeComponent();
            DataContext = WelfareVm.Instance;
        }
    }
}
