using System.Windows.Controls;

namespace Zenterix.Person.Module.Title
{
    /// <summary>
    /// 标题栏的个人入口：登录按钮或头像昵称，旁边是任务中心入口。
    /// </summary>
    public partial class TitleCtrl : UserControl
    {
        public TitleCtrl()
        {
            InitializeComponent();
            DataContext = TitleVM.Instance;
            TitleVM.Instance.HandleLoginStateChange();
        }
    }
}
