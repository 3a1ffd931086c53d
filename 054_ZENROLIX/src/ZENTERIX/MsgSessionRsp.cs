/*
 * Carries a single-session reply: the MsgSession at tag 0, a sync key at tag 1 and the bOver flag
 * at tag 2. The layout matches MsgHistoryRsp, except that this reply holds one session instead of
 * a list.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgSessionRsp : JceStruct
  {
    public MsgSession tMsgSession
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
    /// 是否拉取完成
    /// </summary>

    public bool bOver
    {
      get { return _bOver; }
      set { _bOver = value; }
    }
    private string _sSyncKey = "";
    /// <summary>
    /// Starts true, so a reply without tag 2 that is read into a fresh object counts as complete.
    /// </summary>
    private bool _bOver = true;
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(tMsgSession, 0);
      _os.Write(sSyncKey, 1, false);
      _os.Write(bOver, 2);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      // The session decodes through MsgSession's own tags and is cast back. With no tag 0 it stays
      // at its current value, which is null on a fresh reply.
      tMsgSession = (MsgSession)_is.Read(tMsgSession, 0, false);
      sSyncKey = _is.Read(sSyncKey, 1, false);
      bOver = _is.Read(bOver, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tMsgSession, "tMsgSession");
      _ds.Display(sSyncKey, "sSyncKey");
      _ds.Display(bOver, "bOver");
    }
  }
}
