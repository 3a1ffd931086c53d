using System.Windows.Controls.Primitives;

namespace Zenterix.TitleLayout.SearchCtrl
{
    /// <summary>The popup under the search box that holds the suggestions.</summary>
    public class PopupEx : Popup
    {
    }
}
