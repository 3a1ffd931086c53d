/*
 * A class with no members and a constructor that does nothing.
 */
namespace Zenterix.WatchFrame.InteractiveView.Notice
{
    class VipChatToTopNotice
    {
        public VipChatToTopNotice()
        { }
    }
}
