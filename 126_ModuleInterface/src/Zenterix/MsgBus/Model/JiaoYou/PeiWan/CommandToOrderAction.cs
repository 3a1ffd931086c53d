using System.Collections.Generic;
using System.Windows;

namespace Zenterix.MsgBus.Model.JiaoYou.PeiWan
{
    // The order command the IM order panel (159's ImOrderVm) posts and the guru order module
    // (159's GuruDetailVM) hears: the action, the order as Jce bytes and the window that asks.
    public class CommandToOrderAction
    {
        public CMD_ACTION action { get; set; }
        public Window wnd { get; set; }
        public string actionName { get; set; } = "";
        public List<byte> vOrderInfo { get; set; }
    }
}
