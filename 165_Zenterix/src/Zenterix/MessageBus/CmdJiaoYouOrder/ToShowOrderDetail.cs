/*
 * Order detail command: a display state defaulting to show, a parent Window field, an IM-origin
 * flag and raw order bytes.
 */
using System.Collections.Generic;
using System.Windows;

namespace Zenterix.MessageBus.CmdJiaoYouOrder
{
    public class ToShowOrderDetail
    {
        public ShowOrderDetailEnum iShowState { get; set; } = ShowOrderDetailEnum.show;
        public Window hParent;
        public bool bFromIMMessage { get; set; }
        public List<byte> vOrderInfo { get; set; }
    }
}
