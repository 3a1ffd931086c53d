/*
 * One JCE struct with a single string at tag 0, which starts empty and stays empty when the input
 * lacks it.
 */
using Wup.Jce;

namespace SharedLiveRoomPopupMsg
{
    public class NoticeCancelPopup : JceStruct
    {
        public string sId { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
        }
    }
}
