using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.Person.Module.History
{
    /// <summary>
    /// RecordItemCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class RecordItemCtrl : UserControl
    {
      
    }
}
