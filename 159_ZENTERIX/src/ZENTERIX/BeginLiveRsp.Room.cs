namespace ZENTERIX
{
    public sealed partial class BeginLiveRsp
    {
        /// <summary>
        /// The room the live goes out in, which 118's game proxy shows in the live's address: the
        /// answer carries it as the channel.
        /// </summary>
        public long iRoomId => lChannelId;
    }
}
