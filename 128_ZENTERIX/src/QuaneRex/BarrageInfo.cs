/*
 * Describes one barrage entry (user id, nickname, an X/Y point, the content text and a TV flag)
 * and moves it through Jce using tags 0 to 5. WriteTo and ReadFrom keep the same tag-to-field
 * mapping, ReadFrom passes each current value as the fallback, and Display prints the six fields
 * for debugging.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class BarrageInfo : JceStruct
    {
        public BarrageInfo()
        {
        }
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }
        public int iPointX
        {
            get
            {
                return _iPointX;
            }
            set
            {
                _iPointX = value;
            }
        }
        public int iPointY
        {
            get
            {
                return _iPointY;
            }
            set
            {
                _iPointY = value;
            }
        }
        public string sContent
        {
            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }
        public bool bTVBarrage
        {
            get
            {
                return _bTVBarrage;
            }
            set
            {
                _bTVBarrage = value;
            }
        }
        /// <summary>
        /// Mapping is lUid 0, sNick 1, iPointX 2, iPointY 3, sContent 4, bTVBarrage 5; ReadFrom
        /// must use the same numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, true);
            _os.Write(iPointX, 2);
            _os.Write(iPointY, 3);
            _os.Write(sContent, 4, true);
            _os.Write(bTVBarrage, 5);
        }

        /// <summary>
        /// All six reads pass false as not required with the current value as the fallback, so on a
        /// new instance absent tags keep "" for strings, 0 for numbers and true for bTVBarrage.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            iPointX = _is.Read(iPointX, 2, false);
            iPointY = _is.Read(iPointY, 3, false);
            sContent = _is.Read(sContent, 4, false);
            bTVBarrage = _is.Read(bTVBarrage, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(iPointX, "iPointX");
            _ds.Display(iPointY, "iPointY");
            _ds.Display(sContent, "sContent");
            _ds.Display(bTVBarrage, "bTVBarrage");
        }

        private long _lUid;
        private string _sNick = "";
        private int _iPointX;
        private int _iPointY;
        private string _sContent = "";
        /// <summary>
        /// Defaults to true, so a BarrageInfo built without setting it encodes bTVBarrage as true
        /// at tag 5.
        /// </summary>
        private bool _bTVBarrage = true;
    }
}
