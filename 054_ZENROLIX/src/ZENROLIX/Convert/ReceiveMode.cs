/*
 * Lists which incoming messages are accepted; later members number 2 and 3.
 */
using System;

namespace ZENROLIX.Convert
{
    public enum ReceiveMode
    {
        RM_All = 1,     //接收所有消息
        RM_Subscribed,  //接收已订阅消息
        RM_SubscribeEachOther //只接受互相订阅的消息
    }
}
