/*
 * Code-behind that binds the whole view to the shared YYVM.VM object.
 */
using System.Windows.Controls;
using Zenterix.JalteNix.ViewModel;

namespace Zenterix.JalteNix
{

    /// <summary>
    /// JalteNixLayout.xaml 的交互逻辑
    /// </summary>
    public partial class JalteNixLayout : UserControl
    {
        #region 构造函数
        public JalteNixLayout()
        {
            // Set before InitializeComponent so the XAML bindings resolve against it while the
            // element tree loads.
            this.DataContext = YYVM.VM;
            InitializeComponent();
        }
        #endregion
    }

}
