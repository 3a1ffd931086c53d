/*
 * Describes a read-mark notice for a session, with its id, latest read message id and group id
 * under tags 0, 1 and 2, written, read and printed in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 标记已读通知
  /// </summary>
  public sealed class MsgMarkReadNotify : JceStruct
  {
    /// <summary>
    /// 标记已读会话对应会话ID
    /// </summary>

    public long lId
    {
      get { return _lId; }
      set { _lId = value; }
    }

    /// <summary>
    /// 标记已读消息对应的消息ID
    /// </summary>

    public long lLatestMsgId
    {
      get { return _lLatestMsgId; }
      set { _lLatestMsgId = value; }
    }

    public string sGroupId
    {
      get { return _sGroupId; }
      set { _sGroupId = value; }
    }
    private long _lId;
    private long _lLatestMsgId;
    private string _sGroupId = "";
    /// <summary>
    /// sGroupId is tag 2 here, while MsgMarkDelNotify puts it at tag 3, so each notice must be read
    /// with its own type.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lId, 0);
      _os.Write(lLatestMsgId, 1);
      _os.Write(sGroupId, 2, false);
    }
    /// <summary>
    /// Absent tags keep the current values: 0 for both ids and an empty group id on a fresh object.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      lId = _is.Read(lId, 0, false);
      lLatestMsgId = _is.Read(lLatestMsgId, 1, false);
      sGroupId = _is.Read(sGroupId, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lId, "lId");
      _ds.Display(lLatestMsgId, "lLatestMsgId");
      _ds.Display(sGroupId, "sGroupId");
    }
  }
}
