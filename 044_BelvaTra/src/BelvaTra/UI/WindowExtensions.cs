using System.Windows;

namespace BelvaTra.UI
{
    /// <summary>Helper.WindowToLong in the extension form some callers write.</summary>
    public static class WindowExtensions
    {
        public static long WindowToLong(this Window window)
        {
            return Helper.WindowToLong(window);
        }
    }
}
