using System.Windows.Controls.Primitives;
using Zenterix.AngleLive.Module.PropBar.ViewModel;

namespace Zenterix.AngleLive.Module.PropBar.Prop
{
    /// <summary>The hovered prop's description popup, bound to the prop bar's hovered item.</summary>
    public class DesPropPopup : Popup
    {
        public DesPropPopup()
        {
            StaysOpen = true;
            AllowsTransparency = true;
            InitPopup();
        }

        public void InitPopup()
        {
            DataContext = PropBarVM.Instance.HoverPropItem;
        }
    }
}
