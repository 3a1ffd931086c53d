/*
 * Carries a paging request: a long user id at tag 0, then an offset and a count at tags 1 and 2.
 * The offset and count are plain ints with no checks here, so negative or zero values pass through
 * unchanged.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVListReq : JceStruct
    {
        private long _lUid;
        private int _iOffset;
        private int _iCount;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public int iOffset
        {
            get { return _iOffset; }
            set { _iOffset = value; }
        }
        public int iCount
        {
            get { return _iCount; }
            set { _iCount = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iOffset, 1);
            _os.Write(iCount, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Unlike the other requests here, this one identifies the user by a bare long rather
            // than a UserId struct.
            lUid = _is.Read(lUid, 0, false);
            iOffset = _is.Read(iOffset, 1, false);
            iCount = _is.Read(iCount, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(iOffset, "iOffset");
            _ds.Display(iCount, "iCount");
        }
    }
}
