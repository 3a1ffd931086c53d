/*
 * Code-behind for a presenter tile. Its only behavior is a hover highlight on the presenterborder
 * element.
 */
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Media;

namespace Zenterix.ViewFrame.SearchPage
{
    public partial class PresenterCtrl : UserControl
    {
        #region 范例-设计部分
        public PresenterCtrl()
        {
            InitializeComponent();
        }

        private void Presenterborder_MouseEnter(object sender, MouseEventArgs e)
        {
            // A new brush is parsed from the hex string on every enter. MouseLeave restores a
            // white border, so the two handlers must stay paired.
            this.presenterborder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF9600"));
        }

        private void Presenterborder_MouseLeave(object sender, MouseEventArgs e)
        {
            this.presenterborder.BorderBrush = new SolidColorBrush(Colors.White);
        }


        #endregion

        #region 范例-菜单消息处理部分

        #endregion 范例-菜单消息处理部分

        #region 范例-对外接口部分

        #endregion 范例-对外接口部分
    }
}
