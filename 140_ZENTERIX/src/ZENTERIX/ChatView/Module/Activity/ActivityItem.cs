using System.Reflection;
using System.Windows;

namespace Zenterix.ChatView.Module.Activity
{
    /// <summary>
    /// A loaded activity dll: the view its ActivityImpl.CreateView gave, and its NotifyActivity,
    /// which takes the room again when the dll is shown anew.
    /// </summary>
    public class ActivityItem
    {
        public FrameworkElement frameElement { get; set; }
        public MethodInfo notifyMethod { get; set; }
    }
}
