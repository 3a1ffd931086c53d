/*
 * Mention record inside moment text: the mentioned user's id and nickname plus two integer
 * positions, iBegin and iEnd. The four fields use Jce tags 0 to 3 and are written, read and
 * displayed in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MomentAtContent : JceStruct
    {
        private long _lAtUid = 0L;
        public long lAtUid
        {
            get { return _lAtUid; }
            set { _lAtUid = value; }
        }

        private string _sAtNick = "";
        public string sAtNick
        {
            get { return _sAtNick; }
            set { _sAtNick = value; }
        }

        /// <summary>
        /// No check here keeps iBegin at or below iEnd, or keeps either one inside the text length.
        /// Both values are stored and sent exactly as given.
        /// </summary>
        private int _iBegin = 0;
        public int iBegin
        {
            get { return _iBegin; }
            set { _iBegin = value; }
        }

        private int _iEnd = 0;
        public int iEnd
        {
            get { return _iEnd; }
            set { _iEnd = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lAtUid, 0);
            _os.Write(sAtNick, 1,true);
            _os.Write(iBegin, 2);
            _os.Write(iEnd, 3);
        }

        /// <summary>
        /// Reading a stream that carries only tags 0 and 1 into a fresh instance leaves iBegin and
        /// iEnd at 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lAtUid = _is.Read(this.lAtUid, 0, false);
            sAtNick = _is.Read(this.sAtNick, 1, false);
            iBegin = _is.Read(this.iBegin, 2, false);
            iEnd = _is.Read(this.iEnd, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lAtUid, "lAtUid");
            _ds.Display(this.sAtNick, "sAtNick");
            _ds.Display(this.iBegin, "iBegin");
            _ds.Display(this.iEnd, "iEnd");
        }
    }
}
