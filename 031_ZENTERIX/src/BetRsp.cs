/*
 * A single-field response holding an int code under tag 0, which the three overrides write, read
 * and display. A fresh instance holds zero.
 */
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BetRsp : JceStruct
  {
    private int _iCode = 0;
    public int iCode
    {
      get => _iCode;
      set => _iCode = value;
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(iCode, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      iCode = (int)_is.Read(iCode, 0, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(iCode, "iCode");
    }
  }
}
