using System;
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Asks for a web window on sUrl (the applet message OpenRenraVelWeb); bUseToken signs the
    /// url with the login token, iWidth/iHeight of 0 leave the default size.
    /// </summary>
    public partial class OpenRenraVelWeb : JceStruct
    {
        public IntPtr ownerWindow { get; set; } = IntPtr.Zero;
        public string sUrl { get; set; } = "";
        public bool bUseToken { get; set; }
        public int iWidth { get; set; }
        public int iHeight { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            ownerWindow = new IntPtr(_is.Read(0L, 0, false));
            sUrl = _is.Read(sUrl, 1, false);
            bUseToken = _is.Read(bUseToken, 2, false);
            iWidth = _is.Read(iWidth, 3, false);
            iHeight = _is.Read(iHeight, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(ownerWindow.ToInt64(), 0);
            _os.Write(sUrl, 1);
            _os.Write(bUseToken, 2);
            _os.Write(iWidth, 3);
            _os.Write(iHeight, 4);
        }
    }

    /// <summary>
    /// Closes the web window opened on sUrl.
    /// </summary>
    public class CloseRenraVelWeb : JceStruct
    {
        public string sUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sUrl = _is.Read(sUrl, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0);
        }
    }
}
