/*
 * Binds the entry navigation bar to the shared MainVM instance, asks MainVM to change its pack-up
 * state when the handle button is clicked, and shows that button's tip only while the pointer is
 * over it.
 */
using System.Windows.Controls;
using System.Windows.Input;
using DaldeVio.ViewModel;

namespace DaldeVio.Module.NavLayout;

public partial class EntryLayout : UserControl
{
    public EntryLayout()
    {
        InitializeComponent();
        DataContext = MainVM.Instance;
    }

    private void PackHandleBtn_Clicked(object sender, System.Windows.RoutedEventArgs e)
    {
        MainVM.Instance.ChangePackUpLeft();
    }

    private void PackHandleBtn_OnMouseEnter(object sender, MouseEventArgs e)
    {
        PackHandleBtnTips.Visibility = System.Windows.Visibility.Visible;
    }

    private void PackHandleBtn_OnMouseLeave(object sender, MouseEventArgs e)
    {
        PackHandleBtnTips.Visibility = System.Windows.Visibility.Collapsed;
    }
}
