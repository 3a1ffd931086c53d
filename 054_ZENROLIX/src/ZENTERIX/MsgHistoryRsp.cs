/*
 * Carries a history pull reply: a list of MsgSession entries under tag 0, a sync key under tag 1
 * and the bOver flag under tag 2. ReadFrom fills all three from a Jce stream, WriteTo emits them
 * in tag order, and Display prints them.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgHistoryRsp : JceStruct
  {
    public List<MsgSession> vMsgSession
    {
      get; set;
    }

    /// <summary>
    /// 同步key,返回空时表示走缓存数据,否则以返回为准
    /// </summary>

    public string sSyncKey
    {
      get { return _sSyncKey; }
      set { _sSyncKey = value; }
    }
    /// <summary>
    /// 是否获取所有历史消息,当前是否循环拉取标志
    /// </summary>

    public bool bOver
    {
      get { return _bOver; }
      set { _bOver = value; }
    }
    private string _sSyncKey = "";
    /// <summary>
    /// Defaults to true, so a reply that lacks tag 2 and is read into a fresh object counts as
    /// finished.
    /// </summary>
    private bool _bOver = true;
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(vMsgSession, 0);
      _os.Write(sSyncKey, 1, false);
      _os.Write(bOver, 2);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      // The list comes back from the stream as an object and is cast to List<MsgSession>. Without
      // tag 0 it keeps its current value, which is null on a fresh object.
      vMsgSession = (List<MsgSession>)_is.Read(vMsgSession, 0, false);
      sSyncKey = _is.Read(sSyncKey, 1, false);
      bOver = _is.Read(bOver, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(vMsgSession, "vMsgSession");
      _ds.Display(sSyncKey, "sSyncKey");
      _ds.Display(bOver, "bOver");
    }
  }
}
