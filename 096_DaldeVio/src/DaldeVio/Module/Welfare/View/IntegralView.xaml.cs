/*
 * Code-behind for the point view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace DaldeVio.Module.Welfare.View;

/// <summary>
/// IntegralView.xaml 的交互逻辑
/// </summary>
public partial class IntegralView
{
    public IntegralView()
    {
        InitializeComponent();
    }
}
