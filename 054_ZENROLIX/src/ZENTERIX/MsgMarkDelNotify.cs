/*
 * Describes a delete-mark notice for a session: a session id, a latest message id, a clear-only
 * int and a group id string, under tags 0 to 3. WriteTo and ReadFrom use the same tag numbers, and
 * Display lists the fields in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 标记删除通知
  /// </summary>
  public sealed class MsgMarkDelNotify : JceStruct
  {
    /// <summary>
    /// 标记已删除会话对应会话ID
    /// </summary>

    public long lId
    {
      get { return _lId; }
      set { _lId = value; }
    }

    /// <summary>
    /// 标记已删除消息对应的消息ID
    /// </summary>

    public long lLatestMsgId
    {
      get { return _lLatestMsgId; }
      set { _lLatestMsgId = value; }
    }
    /// <summary>
    /// 清除未读标，不用处理删除逻辑
    /// </summary>

    public int iClearOnly
    {
      get { return _iClearOnly; }
      set { _iClearOnly = value; }
    }

    public string sGroupId
    {
      get { return _sGroupId; }
      set { _sGroupId = value; }
    }
    private long _lId;
    private long _lLatestMsgId;
    /// <summary>
    /// Kept as an int rather than a bool; it starts at 0 and is sent as tag 2.
    /// </summary>
    private int _iClearOnly;
    private string _sGroupId = "";
    /// <summary>
    /// The first two tags match MsgMarkReadNotify, but here sGroupId sits at tag 3 because
    /// iClearOnly takes tag 2.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lId, 0);
      _os.Write(lLatestMsgId, 1);
      _os.Write(iClearOnly, 2);
      _os.Write(sGroupId, 3, false);
    }
    /// <summary>
    /// A notice without tag 2 leaves iClearOnly at its current value, which is 0 on a fresh object.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      lId = _is.Read(lId, 0, false);
      lLatestMsgId = _is.Read(lLatestMsgId, 1, false);
      iClearOnly = _is.Read(iClearOnly, 2, false);
      sGroupId = _is.Read(sGroupId, 3, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lId, "lId");
      _ds.Display(lLatestMsgId, "lLatestMsgId");
      _ds.Display(iClearOnly, "iClearOnly");
      _ds.Display(sGroupId, "sGroupId");
    }
  }
}
