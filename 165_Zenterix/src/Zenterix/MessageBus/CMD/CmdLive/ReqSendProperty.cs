/*
 * Gift-sending request with an item ID and a count; its callback takes a Boolean and a String.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    /// <summary>
    /// 赠送礼物
    /// </summary>
    public class ReqSendProperty
    {
        public int ItemId { get; set; }//道具ID
        public int ItemCount { get; set; }//数量
        public Action<Boolean,String> Act { get; set; }
      
    }
}
