using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Association
{
    /// <summary>
    /// Generic 的交互逻辑
    /// </summary>
    public partial class Generic : ResourceDictionary
    {
    }
}
