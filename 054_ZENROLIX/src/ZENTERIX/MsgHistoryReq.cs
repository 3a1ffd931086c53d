/*
 * Builds a history pull request from a user identity at tag 0 and a sync key string at tag 1, and
 * reads or prints it in the same order through the Jce stream.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgHistoryReq : JceStruct
  {
    public UserId tUserId
    {
      // Auto-property with no initializer, so it stays null until the caller or ReadFrom assigns
      // it.
      get; set;
    }

    /// <summary>
    /// 同步key,初始为 b-1
    /// </summary>

    public string sSyncKey
    {
      get { return _sSyncKey; }
      set { _sSyncKey = value; }
    }
    private string _sSyncKey = "";
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(tUserId, 0);
      _os.Write(sSyncKey, 1, false);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      // The stream read returns an object for struct fields, so the result is cast back to UserId.
      tUserId = (UserId)_is.Read(tUserId, 0, false);
      sSyncKey = _is.Read(sSyncKey, 1, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tUserId, "tUserId");
      _ds.Display(sSyncKey, "sSyncKey");
    }
  }
}
