/*
 * Carries a tid and sid pair as plain long fields.
 */
namespace Zenterix.MessageBus.CmdPage
{
    public class OpenJalteNixTree
    {
        public long tid;
        public long sid;
    }
}
