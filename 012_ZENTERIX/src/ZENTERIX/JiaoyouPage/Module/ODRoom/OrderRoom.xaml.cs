/*
 * Code-behind for the order room user control; it only loads its XAML and adds no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoyouPage.ViewModel;
using LogHelper = BelvaTra.LogHelper;


namespace Zenterix.JiaoyouPage.Module.ODRoom
{
    /// <summary>
    /// OrderRoom.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRoom : UserControl
    {
        public OrderRoom()
        {
            InitializeComponent();            
        }
        
    }
}
