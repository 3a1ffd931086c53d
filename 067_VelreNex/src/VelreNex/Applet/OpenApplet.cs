/*
 * Jce message that opens an applet, carrying a uuid, an owner window handle and two argument
 * strings at tags 0 to 3.
 */
using System;
using Wup.Jce;

namespace VelreNex.Applet
{
    public class OpenApplet : JceStruct
    {
        public string extUuid { get; set; } = "";
        public IntPtr ownerWindow { get; set; }
        public string arguments { get; set; } = "";
        public string activatedParam { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(extUuid, 0, true);
            // The handle is written as a 32-bit int; in a 64-bit process, ToInt32 throws if the
            // pointer value does not fit.
            _os.Write(ownerWindow.ToInt32(), 1);
            _os.Write(arguments, 2, true);
            _os.Write(activatedParam, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            extUuid = _is.Read(extUuid, 0, false);
            // d is a zero int used only to select the int Read overload; tag 1 is required, and
            // the result is wrapped back into an IntPtr.
            int d = 0;
            ownerWindow = new IntPtr(_is.Read(d, 1, true));
            arguments = _is.Read(arguments, 2, false);
            activatedParam = _is.Read(activatedParam, 3, false);
        }
    }
}
