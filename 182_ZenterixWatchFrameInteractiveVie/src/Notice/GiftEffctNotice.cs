/*
 * An empty class with no fields, so an instance carries no data.
 */
namespace Zenterix.WatchFrame.InteractiveView.Notice
{
    public class GiftEffctNotice
    {
        public GiftEffctNotice()
        {
        }
    }
}
