/*
 * Tag user control whose code-behind only loads its XAML.
 */
using System.Windows.Controls;

namespace ZENROLIX.JiaoyouOrder.CustomerService
{
    /// <summary>
    /// 通用大神标签控件
    /// </summary>
    public partial class MasterTagCtrl : UserControl
    {
        public MasterTagCtrl()
        {
            InitializeComponent();
        }
    }
}
