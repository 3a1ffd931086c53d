/*
 * Wraps one message id in a Jce struct under tag 0 and reads, writes and prints it.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgPullNotify : JceStruct
  {
    private long _lMsgId;

    /// <summary>
    /// 拉取该条消息
    /// </summary>
    public long lMsgId
    {
      get { return _lMsgId; }
      set { _lMsgId = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lMsgId, 0);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      // With no tag 0 in the stream, lMsgId keeps its current value, which is 0 on a fresh object.
      lMsgId = _is.Read(lMsgId, 0, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lMsgId, "lMsgId");
    }
  }
}
