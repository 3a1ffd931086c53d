using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// PresenterViewer.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterViewer : UserControl
    {

    }
}
