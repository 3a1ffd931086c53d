using Wup.Jce;

namespace SharedLiveRoomPopupMsg
{
    /// <summary>
    /// The ad helper's notice that popup sId was closed, by the viewer or (bIsAutoClose) by itself.
    /// </summary>
    public class NoticeManualClosePopup : JceStruct
    {
        public string sId { get; set; } = "";
        public bool bIsAutoClose { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            bIsAutoClose = _is.Read(bIsAutoClose, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0);
            _os.Write(bIsAutoClose, 1);
        }
    }
}
