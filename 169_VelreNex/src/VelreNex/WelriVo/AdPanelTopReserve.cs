/*
 * Carries one integer height at Jce tag 0, shared by ReadFrom and WriteTo; the read is optional,
 * so an absent tag leaves 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class AdPanelTopReserve : JceStruct
    {
        public int iHeight { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iHeight = _is.Read(iHeight, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iHeight, 0);
        }
    }
}
