/*
 * Holds six values (an int, a byte list, two strings, a long and a second int) and turns them into
 * Jce tagged binary data and back. WriteTo emits them under tags 0 to 5, ReadFrom fills the
 * properties from the same tags, and Display prints each one by name. A field survives a round
 * trip only if WriteTo and ReadFrom give it the same tag.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

#nullable disable

namespace GameRelease
{
    public sealed class LiveRoomPopupWindow : JceStruct
    {
        private int _iAppId = 0;

        public int iAppId
        {
            get { return _iAppId; }
            set { _iAppId = value; }
        }

        /// <summary>
        /// The only member with no initializer: it stays null until assigned or read, while the
        /// other fields start at 0 or an empty string.
        /// </summary>
        public List<byte> vData { get; set; }

        private string _sUAFilter = "";

        public string sUAFilter
        {
            get { return _sUAFilter; }
            set { _sUAFilter = value; }
        }

        private long _lPid = 0L;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private int _iShowTime = 0;

        public int iShowTime
        {
            get { return _iShowTime; }
            set { _iShowTime = value; }
        }

        private string _sLiveRoomPopupKey = "";

        public string sLiveRoomPopupKey
        {
            get { return _sLiveRoomPopupKey; }
            set { _sLiveRoomPopupKey = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAppId, 0);
            _os.Write(vData, 1);
            _os.Write(sUAFilter, 2, true);
            _os.Write(lPid, 3);
            _os.Write(iShowTime, 4);
            _os.Write(sLiveRoomPopupKey, 5, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every read is optional and receives the property's current value as its fallback, so
            // a message lacking a tag leaves that field unchanged.
            iAppId = _is.Read(iAppId, 0, false);
            vData = (List<byte>)_is.Read(vData, 1, false);
            sUAFilter = (string)_is.Read(sUAFilter, 2, false);
            lPid = _is.Read(lPid, 3, false);
            iShowTime = _is.Read(iShowTime, 4, false);
            sLiveRoomPopupKey = (string)_is.Read(sLiveRoomPopupKey, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iAppId, "iAppId");
            _ds.Display(this.vData, "vData");
            _ds.Display(this.sUAFilter, "sUAFilter");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iShowTime, "iShowTime");
            _ds.Display(this.sLiveRoomPopupKey, "sLiveRoomPopupKey");
        }
    }
}
