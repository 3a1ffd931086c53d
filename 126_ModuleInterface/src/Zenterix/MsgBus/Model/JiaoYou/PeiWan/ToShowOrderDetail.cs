/*
 * Carries a hide, show or update request for an order detail window, with raw order bytes and an
 * owner window.
 */
using System.Collections.Generic;
using System.Windows;

namespace Zenterix.MsgBus.Model.JiaoYou.PeiWan
{
    public class ToShowOrderDetail
    {
        public ShowOrderDetailEnum iShowState { get; set; } = ShowOrderDetailEnum.show;
        public Window hParent;
        public bool bFromIMMessage { get; set; }

        public List<byte> vOrderInfo { get; set; }
    }
}
