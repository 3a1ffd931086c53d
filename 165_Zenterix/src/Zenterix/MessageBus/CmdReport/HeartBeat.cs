/*
 * A key/value string pair whose insert flag is true unless set otherwise.
 */
namespace Zenterix.MessageBus.CmdReport
{
    public class HeartBeat
    {
        public string sKey { get; set; }
        public string sValue { get; set; }
        public bool bInsert { get; set; } = true;
    }
}
