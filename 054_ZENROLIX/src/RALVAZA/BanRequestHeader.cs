using System.Text;
using Wup.Jce;
namespace RALVAZA
{
    /// <summary>
    /// Caller identity of a ban-service request: app id, app version and the app signature.
    /// </summary>
    public sealed class BanRequestHeader : Wup.Jce.JceStruct
    {
        public string appid { get; set; } = "";
        public string appVer { get; set; } = "";
        public string appSign { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(appid, 0);
            _os.Write(appVer, 1);
            _os.Write(appSign, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            appid = _is.Read(appid, 0, false);
            appVer = _is.Read(appVer, 1, false);
            appSign = _is.Read(appSign, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new Wup.Jce.JceDisplayer(_os, _level);
            displayer.Display(appid, "appid");
            displayer.Display(appVer, "appVer");
            displayer.Display(appSign, "appSign");
        }
    }
}
