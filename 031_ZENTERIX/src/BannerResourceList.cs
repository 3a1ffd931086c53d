/*
 * Wraps a list of BannerResource entries as the only field, tag 0, so a whole set of banners is
 * written, read and displayed as one Jce struct.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BannerResourceList : JceStruct
  {
    public List<BannerResource> vBannerRsrc
    {
      get;
      set;
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(vBannerRsrc, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      vBannerRsrc = (List<BannerResource>)_is.Read(vBannerRsrc, 0, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(vBannerRsrc, "vBannerRsrc");
    }
  }
}
