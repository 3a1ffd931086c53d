/*
 * Carries a source id string and a long pid as a Jce struct. WriteTo stores them under tags 0 and
 * 1, ReadFrom reads them back under the same tags, and Display prints both by name.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LTClearCacheReq : JceStruct
    {
        private string _sSrcId = "";
        private long _lPid;

        public string sSrcId
        {
            get { return _sSrcId; }
            set { _sSrcId = value; }
        }

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        // These tag numbers must match the ones in ReadFrom, because fields are matched by tag and
        // not by position.
        _os.Write(sSrcId, 0, false);
        _os.Write(lPid, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        sSrcId = _is.Read(sSrcId, 0, false);
        lPid = (long)_is.Read(lPid, 1, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(sSrcId, "sSrcId");
        _ds.Display(lPid, "lPid");
    }

    }
}
