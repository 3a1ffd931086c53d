/*
 * Carries a recall notice: the id of the recalled message at tag 0 and its display text at tag 1,
 * written, read and printed in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 撤回消息包结构
  /// </summary>
  public sealed class MsgRecallType : JceStruct
  {
    public long lRecallMsgId
    {
      get { return _lRecallMsgId; }
      set { _lRecallMsgId = value; }
    }
    /// <summary>
    /// 撤回xxx消息
    /// </summary>

    public string sRecallText
    {
      get { return _sRecallText; }
      set { _sRecallText = value; }
    }
    private long _lRecallMsgId;
    private string _sRecallText = "";
    /// <summary>
    /// The id goes through the long overload and the text through the string overload with its
    /// extra false argument. Both reads fall back to current values, so a fresh object gives 0 and
    /// an empty string.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lRecallMsgId, 0);
      _os.Write(sRecallText, 1, false);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      lRecallMsgId = _is.Read(lRecallMsgId, 0, false);
      sRecallText = _is.Read(sRecallText, 1, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lRecallMsgId, "lRecallMsgId");
      _ds.Display(sRecallText, "sRecallText");
    }
  }
}
