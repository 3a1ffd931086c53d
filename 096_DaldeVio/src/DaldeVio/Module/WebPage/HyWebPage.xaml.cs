/*
 * Code-behind for a view whose bindings resolve against the shared MainVM.Instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Module.WebPage;

public partial class HyWebPage : UserControl
{
    public HyWebPage()
    {
        InitializeComponent();
        DataContext = ViewModel.MainVM.Instance;
    }
}
