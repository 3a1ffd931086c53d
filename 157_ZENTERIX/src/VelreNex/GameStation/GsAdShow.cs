/*
 * Carries one string of report URLs at tag 0; reading a payload without that tag keeps the
 * empty-string default.
 */
using Wup.Jce;

namespace VelreNex.GameStation
{
    public class GsAdShow : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 上报模块URL
        /// </summary>
        public string sUrls { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sUrls = _is.Read(sUrls, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sUrls, 0, true);
        }
    }
}
