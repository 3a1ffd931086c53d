namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// 内嵌和HTML 通知叫游暂停的
    /// </summary>
    public class AccompanyOrderStopNotice
    {
        /// <summary>
        /// Plain field with no initializer; it is null unless the sender sets a message.
        /// </summary>
        public string sMessage;
    }
}
