/*
 * Wraps an AuditorRoleInfo with an int type at tags 0 and 1; AuditorRoleChangeNotice carries it
 * under tag 11.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class AuditorRoleStatuInfo : JceStruct
    {
        public int iType
        {
            get => _iType;
            set => _iType = value;
        }

        public AuditorRoleInfo tRole { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(tRole, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            // tRole has no initializer, so on a new instance it is null until set or filled here
            // from tag 1.
            tRole = (AuditorRoleInfo) _is.Read(tRole, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(iType, "iType");
            jd.Display(tRole, "tRole");
        }

        private int _iType;
    }
}
