using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom.Viwer
{
    public partial class AnchorToolLayout : UserControl
    {









    }
}
