/*
 * Code-behind for the room-id search control. It only loads its XAML, so any behavior comes from
 * the markup and its bindings.
 */
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.ViewFrame.SearchPage
{
    /// <summary>
    /// RoomIdSearchCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class RoomIdSearchCtrl : UserControl
    {
        #region 范例-设计部分
        public RoomIdSearchCtrl()
        {
            InitializeComponent();
        }

        #endregion

        #region 范例-菜单消息处理部分

        #endregion 范例-菜单消息处理部分

        #region 范例-对外接口部分

        #endregion 范例-对外接口部分
    }
}
