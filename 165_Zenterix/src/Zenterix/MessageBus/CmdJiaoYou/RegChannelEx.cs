namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// Asks the watch frame (178) to register (bReg) or drop the push channel of a room: 159's anchor
    /// view model posts it when it starts asking for the room's streams.
    /// </summary>
    public class RegChannelEx
    {
        public long lPid { get; set; }

        public long lTid { get; set; }

        public long lSid { get; set; }

        public bool bIsAnhcor { get; set; }

        public bool bReg { get; set; }
    }
}
