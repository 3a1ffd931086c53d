namespace Zenterix.MessageBus.CmdNet
{
    /// <summary>
    /// Registers (or leaves) the signal channel of a room through the watch frame's (178) WSRegHelper;
    /// 159's anchor view model posts it when it starts asking for the room's streams.
    /// </summary>
    public class RegChannelEx
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public bool bReg { get; set; }
        public bool bIsAnhcor { get; set; }
    }
}
