/*
 * Holds two flags for a CefSharp re-download: progress reporting at tag 0 and forced download at
 * tag 1. Both stay false unless they are set or decoded.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA
{
    public class CefSharpReDownload : JceStruct
    {
        public bool bNeedProgress { get; set; } = false;
        public bool bForceDownload { get; set; } = false;

        public override void ReadFrom(JceInputStream _is)
        {
            bNeedProgress = _is.Read(bNeedProgress, 0, false);
            bForceDownload = _is.Read(bForceDownload, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bNeedProgress, 0);
            _os.Write(bForceDownload, 1);
        }
    }
}
