/*
 * Holds a per-user entry of two long ids and an int count, serialized under tags 0 to 2. The same
 * class is the element type of the list in OnTVListRsp, so its tags govern every entry of that
 * list.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVInfo : JceStruct
    {
        private long _lUid;
        private long _lYYid;
        private int _iBarrageNum;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public long lYYid
        {
            get { return _lYYid; }
            set { _lYYid = value; }
        }
        public int iBarrageNum
        {
            get { return _iBarrageNum; }
            set { _iBarrageNum = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lYYid, 1);
            _os.Write(iBarrageNum, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value and false, so the field is optional, and a field
            // absent from the stream keeps the value passed in.
            lUid = _is.Read(lUid, 0, false);
            lYYid = _is.Read(lYYid, 1, false);
            iBarrageNum = _is.Read(iBarrageNum, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lYYid, "lYYid");
            _ds.Display(iBarrageNum, "iBarrageNum");
        }
    }
}
