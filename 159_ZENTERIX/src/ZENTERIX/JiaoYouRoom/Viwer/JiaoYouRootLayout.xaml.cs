using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// JiaoYouRootLayout.xaml 的交互逻辑
    /// </summary>
    public partial class JiaoYouRootLayout : UserControl
    {


    }
}
