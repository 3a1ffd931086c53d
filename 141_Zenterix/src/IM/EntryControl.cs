/*
 * A user control whose bindings resolve against the shared IMVM.Vm, which it sets as its data
 * context before the XAML is loaded.
 */
using System.Windows;
using System.Windows.Controls;

using Zenterix.IM.ViewModel;

namespace Zenterix.IM
{
    /// <summary>
    /// EntryControl.xaml 的交互逻辑
    /// </summary>
    public partial class EntryControl : UserControl
    {    
        public EntryControl()
        {
            this.DataContext = IMVM.Vm;

            InitializeComponent();
        }
    }
}
