/*
 * Carries a banner's url, md5 string, width, height and show time. WriteTo writes them under tags
 * 0 through 4, and ReadFrom reads them back under the same tags, so the two tag lists must stay in
 * step.
 */
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BannerResourceBase : JceStruct
  {
    /// <summary>
    /// Each string starts empty rather than null, so a fresh instance never hands null to Write or
    /// to Display.
    /// </summary>
    private string _sUrl = "";
    public string sUrl
    {
      get => _sUrl;
      set => _sUrl = value;
    }

    private string _sMd5 = "";
    public string sMd5
    {
      get => _sMd5;
      set => _sMd5 = value;
    }

    private int _iWidth = 0;
    public int iWidth
    {
      get => _iWidth;
      set => _iWidth = value;
    }

    private int _iHeight = 0;
    public int iHeight
    {
      get => _iHeight;
      set => _iHeight = value;
    }

    private int _iShowTime = 0;
    public int iShowTime
    {
      get => _iShowTime;
      set => _iShowTime = value;
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(sUrl, 0, false);
      _os.Write(sMd5, 1, false);
      _os.Write(iWidth, 2);
      _os.Write(iHeight, 3);
      _os.Write(iShowTime, 4);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      // Each Read passes the current value and required false. The cast must match the declared
      // type, so changing a field's type here means changing its cast too.
      sUrl = (string)_is.Read(sUrl, 0, false);
      sMd5 = (string)_is.Read(sMd5, 1, false);
      iWidth = (int)_is.Read(iWidth, 2, false);
      iHeight = (int)_is.Read(iHeight, 3, false);
      iShowTime = (int)_is.Read(iShowTime, 4, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(sUrl, "sUrl");
      _ds.Display(sMd5, "sMd5");
      _ds.Display(iWidth, "iWidth");
      _ds.Display(iHeight, "iHeight");
      _ds.Display(iShowTime, "iShowTime");
    }
  }
}
