/*
 * Code-behind for a point-exchange item that only loads its XAML layout.
 */
using System.Windows.Controls;
using DaldeVio.Module.Welfare.Model;

namespace DaldeVio.Module.Welfare.View;

/// <summary>
/// PointExchangeItem.xaml 的交互逻辑
/// </summary>
public partial class PointExchangeItem
{
    public PointExchangeItem()
    {
        InitializeComponent();
    }
}
