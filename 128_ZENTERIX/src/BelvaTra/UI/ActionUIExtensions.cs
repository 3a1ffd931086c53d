using System;
using System.Threading.Tasks;

namespace BelvaTra.UI
{
    /// <summary>
    /// Helper.InvokeOnUIAsync2 in the form the page's ExtraVM calls it, on the action itself.
    /// </summary>
    internal static class ActionUIExtensions
    {
        public static Task InvokeOnUIAsync2(this Action action)
        {
            return Helper.InvokeOnUIAsync2(action);
        }
    }
}
