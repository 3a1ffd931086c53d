using System.Windows.Media;

namespace Zenterix.JiaoYou.Module.Model
{
    /// <summary>
    /// What JiaoYouRoom's WatchVM and its seat views read from a seat beside the Module generation's: the shown
    /// position and the server's, the server's seat name, the seat frame and whether the seat shows in the list.
    /// </summary>
    public partial class MeetingSeatInfo
    {
        private int _iShowPos = 0;
        public int iShowPos
        {
            get { return _iShowPos; }
            set { Set("iShowPos", ref _iShowPos, value); }
        }

        private int _iPosServer = 0;
        public int iPosServer
        {
            get { return _iPosServer; }
            set { Set("iPosServer", ref _iPosServer, value); }
        }

        private string _sServerSeatName = "";
        public string sServerSeatName
        {
            get { return _sServerSeatName; }
            set { Set("sServerSeatName", ref _sServerSeatName, value); }
        }

        private string _sSeatFrameUrl = "";
        public string sSeatFrameUrl
        {
            get { return _sSeatFrameUrl; }
            set { Set("sSeatFrameUrl", ref _sSeatFrameUrl, value); }
        }

        private ImageSource _imgSeatFrame = null;
        public ImageSource imgSeatFrame
        {
            get { return _imgSeatFrame; }
            set { Set("imgSeatFrame", ref _imgSeatFrame, value); }
        }

        private bool _bOnListVisable = false;
        public bool bOnListVisable
        {
            get { return _bOnListVisable; }
            set { Set("bOnListVisable", ref _bOnListVisable, value); }
        }

        /// <summary>
        /// The seat as the room shows it (iShowPos) and as the server numbers it (iPosServer).
        /// </summary>
        public void SetDefaultData(int iShowPosition, int iServerPosition, ZENTERIX.MFSeatType seatType)
        {
            SetDefaultData(iShowPosition, seatType);
            iShowPos = iShowPosition;
            iPosServer = iServerPosition;
        }
    }
}
