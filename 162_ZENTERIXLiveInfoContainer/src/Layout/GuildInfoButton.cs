using System.Windows.Controls;

namespace Zenterix.LiveInfoContainer.Layout
{
    /// <summary>
    /// The guild button of AssociationView; the view uses only its place, as the popup's target.
    /// </summary>
    public class GuildInfoButton : Button
    {
    }
}
