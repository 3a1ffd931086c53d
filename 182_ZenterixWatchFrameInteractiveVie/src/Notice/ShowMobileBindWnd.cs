/*
 * A class with no members, so its type is all it carries.
 */
namespace Zenterix.WatchFrame.InteractiveView.Notice
{
    public class ShowMobileBindWnd
    {
        public ShowMobileBindWnd()
        { }
    }
}
