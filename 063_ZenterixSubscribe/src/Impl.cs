using System.Windows.Controls;
using Zenterix.Subscribe.Layout;

namespace Zenterix.Subscribe
{
    /// <summary>
    /// Entry that 076's ViewPage finds by name in Local\Zenterix.Subscribe.dll.
    /// </summary>
    public class Impl
    {
        // SubscribePage is a UserControl; the frame takes a Page.
        public static Page CreateFrame()
        {
            return new Page() { Content = new SubscribePage() };
        }
    }
}
