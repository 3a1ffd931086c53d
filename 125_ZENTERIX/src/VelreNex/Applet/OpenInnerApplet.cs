using System;
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Asks the mini-program host to open the inner applet extUuid; innerGuid names that instance.
    /// </summary>
    public class OpenInnerApplet : JceStruct
    {
        public string extUuid { get; set; } = "";
        public string innerGuid { get; set; } = "";
        public string arguments { get; set; } = "";
        public string activatedParam { get; set; } = "";
        public IntPtr ownerWindow { get; set; } = IntPtr.Zero;
        public bool bLiveRoomRelated { get; set; } = false;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(extUuid, 0);
            _os.Write(innerGuid, 1);
            _os.Write(arguments, 2);
            _os.Write(activatedParam, 3);
            _os.Write(ownerWindow.ToInt64(), 4);
            _os.Write(bLiveRoomRelated, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            extUuid = _is.Read(extUuid, 0, false);
            innerGuid = _is.Read(innerGuid, 1, false);
            arguments = _is.Read(arguments, 2, false);
            activatedParam = _is.Read(activatedParam, 3, false);
            ownerWindow = new IntPtr(_is.Read(0L, 4, false));
            bLiveRoomRelated = _is.Read(bLiveRoomRelated, 5, false);
        }
    }
}
