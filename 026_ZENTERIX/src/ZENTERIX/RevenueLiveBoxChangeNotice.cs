/*
 * Notice naming two ids, lUid and lPid, sent through Jce tags 0 and 1 and printed by Display.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class RevenueLiveBoxChangeNotice : JceStruct
    {
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        private long _lUid = 0L;

        public long lPid { get { return _lPid; } set { _lPid = value; } }
        private long _lPid = 0L;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads are optional. An absent tag keeps the current value, which starts at 0.
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
