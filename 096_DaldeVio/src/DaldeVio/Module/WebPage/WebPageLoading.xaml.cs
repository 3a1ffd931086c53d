/*
 * Code-behind for a view bound to the shared MainVM.Instance; its retry click asks that same
 * instance to RefreshWebPage.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Module.WebPage;

public partial class WebPageLoading : UserControl
{
    public WebPageLoading()
    {
        InitializeComponent();
        DataContext = ViewModel.MainVM.Instance;
    }

    private void OnReTryClick(object sender, RoutedEventArgs e)
    {
        ViewModel.MainVM.Instance.RefreshWebPage();
    }
}
