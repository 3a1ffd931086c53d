/*
 * Appeal window command with an owner Window and an order ID that defaults to empty.
 */
using System.Windows;

namespace Zenterix.MessageBus.CmdJiaoYouOrder
{
    public class ShowAccompanyOrderApealWindow
    {
        public Window wndOwner { get; set; }
        public string sOrderId { get; set; } = "";
    }
}
