/*
 * Empty marker command whose constructor only calls the object base constructor.
 */
namespace Zenterix.MessageBus.CMD.CmdJiaoYou
{
    public class LeaveLivingRoom  
    {
        public LeaveLivingRoom() : base() { }
    }
}
