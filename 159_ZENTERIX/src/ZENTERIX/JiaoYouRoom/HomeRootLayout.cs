using Zenterix.JiaoYouRoom.ViewModel;
using System.Windows.Automation;
using System.Windows.Controls;

namespace Zenterix.JiaoYouRoom
{
    public partial class HomeRootLayout : UserControl
    { 



    }
}
