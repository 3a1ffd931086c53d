/*
 * Defines two Jce messages: one with two strings, a long and a version string under tags 0 to 3,
 * and one with a single long under tag 0. Each overrides only ReadFrom and WriteTo, and every read
 * is optional.
 */
using ZENTERIX;
using Wup.Jce;

using JceDisplayer = Wup.Jce.JceDisplayer;
using JceInputStream = Wup.Jce.JceInputStream;
using JceOutputStream = Wup.Jce.JceOutputStream;
using JceStruct = Wup.Jce.JceStruct;
#nullable enable
namespace VelreNex.Anchor
{
    public class StartAnchorLauncherNotice : JceStruct
    {
        /// <summary>
        /// The strings are declared nullable yet start empty, so a new notice writes empty strings
        /// unless they are set.
        /// </summary>
        public string? sLogDir { get; set; } = "";
        public string? sPresentNick { get; set; } = "";
        public long lPid { get; set; }
        public string? sVersion { get; set; } = "";
        public override void ReadFrom(JceInputStream _is)
        {
            sLogDir = _is.Read(sLogDir, 0, false);
            sPresentNick = _is.Read(sPresentNick, 1, false);
            lPid = _is.Read(lPid, 2, false);
            sVersion = _is.Read(sVersion, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sLogDir, 0, true);
            _os.Write(sPresentNick, 1, true);
            _os.Write(lPid, 2);
            _os.Write(sVersion, 3, true);
        }
    }
    public class AnchorLogUploadStartCheckNotice : JceStruct
    {
        public long lUid { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            // An absent tag 0 keeps lUid at its current value, which is 0 on a new instance.
            lUid = _is.Read(lUid, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }
    }
}
