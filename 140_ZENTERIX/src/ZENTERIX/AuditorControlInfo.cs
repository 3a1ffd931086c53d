/*
 * Carries four numeric values, two ints and two longs, as a Jce struct that AuditorRoleControlInfo
 * holds in a list. WriteTo and ReadFrom use the same tag numbers 0 to 3, so one instance
 * round-trips through a Jce stream. Display prints the same fields for logs.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class AuditorControlInfo : JceStruct
    {
        public int iStatu
        {
            get => _iStatu;
            set => _iStatu = value;
        }

        public int iRole
        {
            get => _iRole;
            set => _iRole = value;
        }

        public long lTime
        {
            get => _lTime;
            set => _lTime = value;
        }

        public long lAutoFailTs
        {
            get => _lAutoFailTs;
            set => _lAutoFailTs = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStatu, 0);
            _os.Write(iRole, 1);
            _os.Write(lTime, 2);
            _os.Write(lAutoFailTs, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the current value as its fallback and is not required, so a stream
            // missing a tag leaves that field unchanged, which is 0 on a fresh instance.
            iStatu = _is.Read(iStatu, 0, false);
            iRole = _is.Read(iRole, 1, false);
            lTime = _is.Read(lTime, 2, false);
            lAutoFailTs = _is.Read(lAutoFailTs, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(iStatu, "iStatu");
            jd.Display(iRole, "iRole");
            jd.Display(lTime, "lTime");
            jd.Display(lAutoFailTs, "lAutoFailTs");
        }

        private int _iStatu;
        private int _iRole;
        private long _lTime;
        private long _lAutoFailTs;
    }
}
