/*
 * A request that pairs a UserId with a terminal type int, serialized as tags 0 and 1 in WriteTo
 * and read back from the same tags in ReadFrom.
 */
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BannerResourceListReq : JceStruct
  {
    /// <summary>
    /// Has no initializer, so it stays null until the caller or ReadFrom sets it.
    /// </summary>
    public UserId tUserId
    {
      get;
      set;
    }

    private int _iTerminalType = 0;
    public int iTerminalType
    {
      get => _iTerminalType;
      set => _iTerminalType = value;
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(tUserId, 0);
      _os.Write(iTerminalType, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      tUserId = (UserId)_is.Read(tUserId, 0, false);
      iTerminalType = (int)_is.Read(iTerminalType, 1, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tUserId, "tUserId");
      _ds.Display(iTerminalType, "iTerminalType");
    }
  }
}
