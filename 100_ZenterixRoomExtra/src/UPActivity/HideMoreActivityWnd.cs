/*
 * Declares an empty class with no fields or members.
 */
namespace Zenterix.RoomExtra.UPActivity
{
    public class HideMoreActivityWnd
    {
    }
}
