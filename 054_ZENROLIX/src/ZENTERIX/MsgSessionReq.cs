/*
 * Builds a request for one session: the user identity at tag 0, the session id at tag 1 and the
 * sync key at tag 2, written, read and printed in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgSessionReq : JceStruct
  {
    /// <summary>
    /// Session id sent at tag 1; it starts at 0.
    /// </summary>
    private long _lId;

    public UserId tUserId
    {
      get; set;
    }
    public long lId
    {
      get { return _lId; }
      set { _lId = value; }
    }

    /// <summary>
    /// 初始填b-1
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
      _os.Write(lId, 1);
      _os.Write(sSyncKey, 2, false);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      // UserId is a nested struct, so the read is cast back. Without tag 0 it keeps its current
      // value, which is null on a fresh request.
      tUserId = (UserId)_is.Read(tUserId, 0, false);
      lId = _is.Read(lId, 1, false);
      sSyncKey = _is.Read(sSyncKey, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tUserId, "tUserId");
      _ds.Display(lId, "lId");
      _ds.Display(sSyncKey, "sSyncKey");
    }
  }
}
