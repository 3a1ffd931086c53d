using Wup.Jce;

namespace SharedLiveRoomPopupMsg
{
    /// <summary>
    /// A click on a live-room popup this module shows, posted on the bus for the popup system
    /// (which closes the popup when bClosePopup is set). Tags 0-2 are those the watch page reads.
    /// </summary>
    public class PopupClickReport : JceStruct
    {
        public string sId { get; set; } = "";
        public PopupType eType { get; set; }
        public ClickAreaType eAreaType { get; set; }
        public bool bClosePopup { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0);
            _os.Write((int)eType, 1);
            _os.Write((int)eAreaType, 2);
            _os.Write(bClosePopup, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            eType = (PopupType)_is.Read((int)eType, 1, false);
            eAreaType = (ClickAreaType)_is.Read((int)eAreaType, 2, false);
            bClosePopup = _is.Read(bClosePopup, 3, false);
        }
    }
}
