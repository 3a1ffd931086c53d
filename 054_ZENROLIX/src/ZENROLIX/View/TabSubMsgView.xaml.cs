using System.Windows.Controls;

namespace ZENROLIX.View
{
    /// <summary>
    /// TabSubMsgView.xaml 的交互逻辑
    /// </summary>
    public partial class TabSubMsgView : UserControl
    {
    }
}
