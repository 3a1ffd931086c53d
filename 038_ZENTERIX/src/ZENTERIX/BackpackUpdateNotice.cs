/*
 * Sends and receives one long, lUid, as a JCE struct: WriteTo and ReadFrom both use tag 0, and
 * Display prints it by name.
 */
using ZENTERIX;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class BackpackUpdateNotice : JceStruct
    {
        private long _lUid;
        public long lUid { get => _lUid; set => _lUid = value; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(lUid, "lUid");
        }
    }

}
