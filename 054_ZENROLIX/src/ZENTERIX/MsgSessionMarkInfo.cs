/*
 * Holds two message ids for a session, the last read-marked one and the last delete-marked one,
 * under tags 0 and 1; MsgSession embeds it at tag 14.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 标记已读/删除信息
  /// </summary>
  public sealed class MsgSessionMarkInfo : JceStruct
  {
    /// <summary>
    /// 标记已读消息ID
    /// </summary>
    public long lReadMsgId
    {
      get { return _lReadMsgId; }
      set { _lReadMsgId = value; }
    }
    /// <summary>
    /// 标记删除消息ID
    /// </summary>
    public long lDelMsgId
    {
      get { return _lDelMsgId; }
      set { _lDelMsgId = value; }
    }
    private long _lReadMsgId;
    private long _lDelMsgId;
    /// <summary>
    /// Both ids go through the long overload. On reading, a missing tag keeps the current value,
    /// which is 0 on a fresh object.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lReadMsgId, 0);
      _os.Write(lDelMsgId, 1);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      lReadMsgId = _is.Read(lReadMsgId, 0, false);
      lDelMsgId = _is.Read(lDelMsgId, 1, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lReadMsgId, "lReadMsgId");
      _ds.Display(lDelMsgId, "lDelMsgId");
    }
  }
}
