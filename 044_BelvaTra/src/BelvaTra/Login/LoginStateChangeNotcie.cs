using System.Text;
using Wup.Jce;

namespace BelvaTra.Login
{
    /// <summary>The login agent's notice of a login or logout; LoginService also posts it on the bus.</summary>
    public sealed partial class LoginStateChangeNotcie : JceStruct
    {
        public bool bLogined { get; set; }
        public long lUid { get; set; }
        public string sPassport { get; set; } = "";
        public string sLoginType { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bLogined, 0);
            _os.Write(lUid, 1);
            _os.Write(sPassport, 2);
            _os.Write(sLoginType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            bLogined = _is.Read(bLogined, 0, false);
            lUid = _is.Read(lUid, 1, false);
            sPassport = _is.Read(sPassport, 2, false);
            sLoginType = _is.Read(sLoginType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(bLogined, "bLogined");
            _ds.Display(lUid, "lUid");
            _ds.Display(sPassport, "sPassport");
            _ds.Display(sLoginType, "sLoginType");
        }
    }

    /// <summary>The older modules' bus notice of a login change; posted with LoginStateChangeNotcie.</summary>
    public sealed class LoginStateNotice : JceStruct
    {
        public bool bLogined { get; set; }
        public long lUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bLogined, 0);
            _os.Write(lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            bLogined = _is.Read(bLogined, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }
    }
}
