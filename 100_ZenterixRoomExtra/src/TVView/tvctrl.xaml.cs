/*
 * User control bound to the view model from TVViewModel.Instance(). It forwards a click on its
 * text grid and any DoStart call to that view model.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.RoomExtra.TVView.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.RoomExtra.TVView
{
    /// <summary>
    /// Tv控件
    /// </summary>
    public partial class TVCtrl : UserControl
    {
        #region 构造函数
        public TVCtrl()
        {
            InitializeComponent();
            this.DataContext = TVViewModel.Instance();
        } 
        #endregion 构造函数
        private void GridText_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The command is executed with a new empty object as its parameter.
            TVViewModel.Instance().TVIconClickCmd.Execute(new object());
        }
        public void DoStart(object o)
        {
            TVViewModel.Instance().DoStart(o);
        }
    }
}
