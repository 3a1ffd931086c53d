/*
 * Code-behind that only loads the live navigation layout's XAML markup.
 */
using System.Windows.Controls;

namespace DaldeVio.Module.NavLayout.View;

public partial class LiveLayout
{
    public LiveLayout()
    {
        InitializeComponent();
    }
}
