/*
 * Holds a banner id and a nested BannerResourceBase and converts them to and from the Jce tagged
 * format. WriteTo emits the id as tag 0 and the base as tag 1, and ReadFrom reads the same two
 * tags back with required set to false.
 */
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BannerResource : JceStruct
  {
    private long _lBannerId = 0;
    public long lBannerId
    {
      get => _lBannerId;
      set => _lBannerId = value;
    }

    public BannerResourceBase tBase
    {
      get;
      set;
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lBannerId, 0);
      _os.Write(tBase, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      lBannerId = (long)_is.Read(lBannerId, 0, false);
      tBase = (BannerResourceBase)_is.Read(tBase, 1, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lBannerId, "lBannerId");
      _ds.Display(tBase, "tBase");
    }
  }
}
