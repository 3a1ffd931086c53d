/*
 * Declares no members, so only the type itself carries meaning.
 */
namespace MsgBus.LocalComm
{
    public class CommAnchor
    {
    }
}
