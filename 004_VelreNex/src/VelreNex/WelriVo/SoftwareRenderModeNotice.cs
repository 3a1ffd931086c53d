/*
 * Carries a single render mode integer as JCE tag 0. No value is checked or mapped here, so the
 * number passes through unchanged.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class SoftwareRenderModeNotice : JceStruct
    {
        public int iSoftwareRenderMode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iSoftwareRenderMode = _is.Read(iSoftwareRenderMode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSoftwareRenderMode, 0);
        }
    }
}
