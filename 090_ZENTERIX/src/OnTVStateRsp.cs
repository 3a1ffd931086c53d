/*
 * Holds two longs, lPid and lOnTVId, and four ints under tags 0 to 5. lOnTVId at tag 3 has the
 * same name and type as the long OnTVReq carries at tag 1 and OnTVGameInfo at tag 0, so a value
 * read here can be copied straight into those structs.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVStateRsp : JceStruct
    {
        private long _lPid = 0;
        private int _iPresenterState;
        /// <summary>
        /// The wire uses only the tag number, 2, while Display prints the quoted name, so renaming
        /// the property changes only the displayed text if that string changes with it.
        /// </summary>
        private int _iInBalckList;
        private long _lOnTVId = 0;
        private int _iGotAwardPanel = 0;
        private int _iAwardMode;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public int iPresenterState
        {
            get { return _iPresenterState; }
            set { _iPresenterState = value; }
        }
        public int iInBalckList
        {
            get { return _iInBalckList; }
            set { _iInBalckList = value; }
        }
        public long lOnTVId
        {
            get { return _lOnTVId; }
            set { _lOnTVId = value; }
        }
        public int iGotAwardPanel
        {
            get { return _iGotAwardPanel; }
            set { _iGotAwardPanel = value; }
        }
        public int iAwardMode
        {
            get { return _iAwardMode; }
            set { _iAwardMode = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iPresenterState, 1);
            _os.Write(iInBalckList, 2);
            _os.Write(lOnTVId, 3);
            _os.Write(iGotAwardPanel, 4);
            // iAwardMode is written last at tag 5, the same tag number OnTVSettingInfo uses for
            // its own iAwardMode.
            _os.Write(iAwardMode, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iPresenterState = _is.Read(iPresenterState, 1, false);
            iInBalckList = _is.Read(iInBalckList, 2, false);
            lOnTVId = _is.Read(lOnTVId, 3, false);
            iGotAwardPanel = _is.Read(iGotAwardPanel, 4, false);
            iAwardMode = _is.Read(iAwardMode, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(iPresenterState, "iPresenterState");
            _ds.Display(iInBalckList, "iInBalckList");
            _ds.Display(lOnTVId, "lOnTVId");
            _ds.Display(iGotAwardPanel, "iGotAwardPanel");
            _ds.Display(iAwardMode, "iAwardMode");
        }
    }
}
