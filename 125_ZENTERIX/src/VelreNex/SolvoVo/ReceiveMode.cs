namespace VelreNex.SolvoVo
{
    // Numbered as the IM service's own ZENROLIX.Convert.ReceiveMode.
    public enum ReceiveMode
    {
        RM_All = 1,     //接收所有消息
        RM_Subscribed,  //接收已订阅消息
        RM_SubscribeEachOther //只接受互相订阅的消息
    }
}
