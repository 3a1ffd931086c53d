/*
 * Carries one emoticon reference inside a sent message: the emoticon id, the current animation
 * frame, and whether it is a sticker (0) or an emoticon (1). These go under tags 0 to 2.
 * ExpressionEmoticonNotice holds a list of these, and its iShowMode decides whether iFrameIdx is
 * used.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 表情消息内容
  /// </summary>
  public sealed class ExpressionEmoticonMsg : JceStruct
  {
    /// <summary>
    /// 表情id
    /// </summary>
    private string _sEmoticonId = "";
    public string sEmoticonId
    {
      get { return this._sEmoticonId; }
      set { this._sEmoticonId = value; }
    }
    /// <summary>
    /// 表情包动图当前播放帧数
    /// </summary>
    private int _iFrameIdx = default;
    /// <summary>
    /// This index into the animated image matters only when the enclosing notice uses show mode 1.
    /// </summary>
    public int iFrameIdx
    {
      get { return this._iFrameIdx; }
      set { this._iFrameIdx = value; }
    }
    /// <summary>
    /// 0:贴纸 1:表情
    /// </summary>
    private int _iType = default;
    /// <summary>
    /// The default 0 marks a sticker, so a message read without tag 2 counts as a sticker.
    /// </summary>
    public int iType
    {
      get { return this._iType; }
      set { this._iType = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.sEmoticonId, 0, true);
      _os.Write(this.iFrameIdx, 1);
      _os.Write(this.iType, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.sEmoticonId = _is.Read(this.sEmoticonId, 0, false);
      this.iFrameIdx = _is.Read(this.iFrameIdx, 1, false);
      this.iType = _is.Read(this.iType, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.sEmoticonId, "sEmoticonId");
      _ds.Display(this.iFrameIdx, "iFrameIdx");
      _ds.Display(this.iType, "iType");
    }
  }
}
