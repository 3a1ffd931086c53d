using System.Text;
using Wup.Jce;

namespace SharedLiveRoomPopupMsg
{
    /// <summary>
    /// The ad helper's report that a live room popup was clicked; the page posts it on the bus.
    /// </summary>
    public class PopupClickReport : JceStruct
    {
        public string sId { get; set; } = "";
        public int ePopupType { get; set; } = (int)PopupType.kNone;
        public int eClickArea { get; set; } = (int)ClickAreaType.kBody;

        public override void ReadFrom(JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            ePopupType = _is.Read(ePopupType, 1, false);
            eClickArea = _is.Read(eClickArea, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0);
            _os.Write(ePopupType, 1);
            _os.Write(eClickArea, 2);
        }
    }
}
