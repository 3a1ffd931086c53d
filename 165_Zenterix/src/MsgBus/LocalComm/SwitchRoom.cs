/*
 * Three long ids plus a password string that defaults to empty.
 */
namespace MsgBus.LocalComm
{
    public class SwitchRoom
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public string sPassword { get; set; } = "";
    }
}
