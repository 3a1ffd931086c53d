using System.Windows.Controls;

namespace Zenterix.HomePage2.View
{
    /// <summary>
    /// A small card of the home page list. Its look comes from the page's skins (Theme/*.xaml, not in
    /// the code); its Tag holds the CardInfoItem it shows, which EntryLayout reads on a click.
    /// </summary>
    public class LiveCardShowControl : ContentControl
    {
    }
}
