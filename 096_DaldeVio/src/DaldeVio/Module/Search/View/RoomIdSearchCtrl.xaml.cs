/*
 * A user control whose code only loads its markup in the constructor, adding no event handlers or
 * state.
 */
using System.Windows.Controls;
using DaldeVio.Module.Search.ViewModel;
using DaldeVio.Module.Search.Model;
using System.Windows;

namespace DaldeVio.Module.Search.View
{
    /// <summary>
    /// RoomIdSearchCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class RoomIdSearchCtrl : UserControl
    {
        public RoomIdSearchCtrl()
        {
            InitializeComponent();
        }
    }
}
