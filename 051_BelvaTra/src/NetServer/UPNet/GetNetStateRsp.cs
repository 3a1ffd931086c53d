/*
 * Reports two flags, both false by default, and a host string that stays null unless set.
 */
namespace BelvaTra.NetServer.UPNet
{
    public class GetNetStateRsp
    {
        public bool IsTestEnvironment { get; set; } = false;

        public bool IsConnected { get; set; } = false;
        public string ServerHost { get; set; }
    }
}
