/*
 * Groups three long ids, lTid, lSid and lPid, into one JCE struct. WriteTo encodes them under tags
 * 0, 1 and 2, and ReadFrom decodes them from the same tags.
 */
using ZENTERIX;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class ChannelPair : JceStruct
    {
        private long _lTid;
        public long lTid { get => _lTid; set => _lTid = value; }
        private long _lSid;
        public long lSid { get => _lSid; set => _lSid = value; }
        private long _lPid;
        public long lPid { get => _lPid; set => _lPid = value; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lTid, 0);
            _os.Write(lSid, 1);
            _os.Write(lPid, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each field is 0 on a new instance and keeps its current value when its tag is
            // missing.
            lTid = _is.Read(lTid, 0, false);
            lSid = _is.Read(lSid, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _out = new Wup.Jce.JceDisplayer(_os, _level);
            _out.Display(lTid, "lTid");
            _out.Display(lSid, "lSid");
            _out.Display(lPid, "lPid");
        }
    }

}
