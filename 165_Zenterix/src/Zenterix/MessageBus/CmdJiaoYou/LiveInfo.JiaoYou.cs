namespace Zenterix.MessageBus.CmdJiaoYou
{
    public partial class LiveInfo
    {
        /// <summary>
        /// The companion room's video (a VideoParam, read by 159's HomePageVM); null plays audio only.
        /// </summary>
        public object jiaoyouVideoParam { get; set; }
    }
}
