using Zenterix.MsgBus.Model.WatchRoom;

namespace MsgBus
{
    /// <summary>
    /// What the "model" generation's player (168) reads of the room and the client.
    /// </summary>
    public partial class CenterInfo
    {
        private WatchRoomInfo _watchRoomInfo;
        public WatchRoomInfo WatchRoomInfo
        {
            // One object for every thread: the panes subscribe to its actions from their own threads.
            get { return System.Threading.LazyInitializer.EnsureInitialized(ref _watchRoomInfo, () => new WatchRoomInfo(this)); }
        }

        public string sAppVersion
        {
            get { return GetAppVersion(); }
        }

        public string sRoomLiveDesc
        {
            get { return sLiveDesc; }
        }
    }
}
