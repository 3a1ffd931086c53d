using System;
using Wup.Jce;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    /// <summary>
    /// Where the synchronized overlay window of one layout type goes: its screen rectangle in
    /// points, whether it shows, the DPI scale and the window that owns it.
    /// </summary>
    public class UpdataPostionSyncWinsArgs : JceStruct
    {
        public int iWindowType { get; set; }
        public int iLeft { get; set; }
        public int iTop { get; set; }
        public int iWidth { get; set; }
        public int iHeight { get; set; }
        public int iVisible { get; set; }
        public double dDpi { get; set; }
        public IntPtr ownWindow { get; set; } = IntPtr.Zero;
        public int iStartModelType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iWindowType = _is.Read(iWindowType, 0, false);
            iLeft = _is.Read(iLeft, 1, false);
            iTop = _is.Read(iTop, 2, false);
            iWidth = _is.Read(iWidth, 3, false);
            iHeight = _is.Read(iHeight, 4, false);
            iVisible = _is.Read(iVisible, 5, false);
            dDpi = _is.Read(dDpi, 6, false);
            ownWindow = new IntPtr(_is.Read(ownWindow.ToInt64(), 7, false));
            iStartModelType = _is.Read(iStartModelType, 8, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iWindowType, 0);
            _os.Write(iLeft, 1);
            _os.Write(iTop, 2);
            _os.Write(iWidth, 3);
            _os.Write(iHeight, 4);
            _os.Write(iVisible, 5);
            _os.Write(dDpi, 6);
            _os.Write(ownWindow.ToInt64(), 7);
            _os.Write(iStartModelType, 8);
        }
    }
}
