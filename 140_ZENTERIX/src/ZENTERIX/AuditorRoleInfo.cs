/*
 * Holds a role number and a permission value as a two-field Jce struct, nested in
 * AuditorRoleControlInfo and AuditorRoleStatuInfo. WriteTo and ReadFrom share tags 0 and 1, and an
 * absent tag keeps the current value, 0 by default.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class AuditorRoleInfo : JceStruct
    {
        public int iRole
        {
            get => _iRole;
            set => _iRole = value;
        }

        public long lPermission
        {
            get => _lPermission;
            set => _lPermission = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRole, 0);
            _os.Write(lPermission, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRole = _is.Read(iRole, 0, false);
            lPermission = _is.Read(lPermission, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(iRole, "iRole");
            jd.Display(lPermission, "lPermission");
        }

        private int _iRole;
        private long _lPermission;
    }
}
