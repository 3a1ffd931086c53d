/*
 * Has no members, so its type alone is the whole content.
 */
namespace MsgBus.LocalCenter
{
    public class NotifyNoStream
    {
    }
}
