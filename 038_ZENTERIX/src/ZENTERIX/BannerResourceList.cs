/*
 * Wraps a list of BannerResource items as a JCE struct, so the whole list travels as one field
 * under tag 0.
 */
using ZENTERIX;
using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX
{
    public sealed class BannerResourceList : JceStruct
    {
        public List<BannerResource> vBannerRsrc { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vBannerRsrc, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is read as optional. If it is absent, vBannerRsrc keeps its current value,
            // which is null if it was never set.
            vBannerRsrc = (List<BannerResource>)_is.Read<List<BannerResource>>(vBannerRsrc, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(vBannerRsrc, "vBannerRsrc");
        }
    }
}
