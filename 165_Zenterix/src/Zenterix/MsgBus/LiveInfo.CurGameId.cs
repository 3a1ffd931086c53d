namespace Zenterix.MsgBus
{
    public partial class LiveInfo
    {
        // The navigation bar (145) reads the current live game here; it is CenterInfo's own value.
        public int iCurGameId
        {
            get { return global::MsgBus.CenterInfo.Instance().iCurLiveGameId; }
            set { global::MsgBus.CenterInfo.Instance().iCurLiveGameId = value; }
        }
    }
}
