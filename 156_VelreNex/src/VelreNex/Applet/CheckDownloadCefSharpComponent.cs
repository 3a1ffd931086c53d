/*
 * Carries one int code at tag 0, zero until set or read. WriteTo and ReadFrom mirror each other.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class CheckDownloadCefSharpComponent : JceStruct
    {
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }

    }
}
