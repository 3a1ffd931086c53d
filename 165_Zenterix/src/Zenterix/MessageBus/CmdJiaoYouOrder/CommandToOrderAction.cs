/*
 * Bundles an order command: a CMD_ACTION, its window, an action name and order bytes.
 */
using System.Collections.Generic;
using System.Windows;

namespace Zenterix.MessageBus.CmdJiaoYouOrder
{
    public class CommandToOrderAction
    {
        public CMD_ACTION action { get; set; }
        public Window wnd { get; set; }
        public string actionName { get; set; } = "";
        public List<byte> vOrderInfo { get; set; }
    }
}
