/*
 * Websocket state notice with the state and IsTest flags and IPAddr, which starts as an empty
 * string.
 */
namespace Zenterix.MessageBus.CmdNet
{
    // ws链接状态通知，true 链接成功  false链接失败
    public class WsStateNotice
    {
        public WsStateNotice()
        {
        }

        public bool state;
        public bool IsTest;
        public string IPAddr = "";
    }

}
