/*
 * Window that only loads its XAML-defined content and turns on layout rounding; it has no other
 * logic.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra.MsgBox;
using Zenterix.Association.ViewModel;
using Zenterix.Association.Func;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// AssoListLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AssoListLayout : Window
    {
        #region 构造函数    
        public AssoListLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }
        #endregion 构造函数
    }
}
