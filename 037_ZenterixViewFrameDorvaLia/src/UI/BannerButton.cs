using System.Windows.Controls;

namespace Zenterix.ViewFrame.DorvaLia.UI
{
    // The page's banner and arrow buttons; the page sets only their size and visibility.
    public class BannerButton : Button
    {
    }

    public class IconButton : Button
    {
    }
}
