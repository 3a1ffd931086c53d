/*
 * Notifies clients of an emoticon message. It carries a business id, decoration settings as a
 * nested DecorationInfoRsp, the list of ExpressionEmoticonMsg items and a show mode, under tags 0
 * to 3. The show mode tells the client whether to display every item in full or only the part
 * picked by each item's frame index.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 表情发消息通知
  /// </summary>
  public sealed class ExpressionEmoticonNotice : JceStruct
  {
    /// <summary>
    /// 业务方id
    /// </summary>
    private long _lPid = default;
    public long lPid
    {
      get { return this._lPid; }
      set { this._lPid = value; }
    }
    /// <summary>
    /// 装扮配置数据
    /// </summary>
    public DecorationInfoRsp tDecoration { get; set; }
    /// <summary>
    /// 表情实际内容
    /// </summary>
    public List<ExpressionEmoticonMsg> vEmoticon { get; set; }
    /// <summary>
    /// 表情展示模式，0:默认类型，客户端一次性展示全部内容, 1:选择模式，客户端根据iFrameIdx进行局部展示
    /// </summary>
    private int _iShowMode = default;
    /// <summary>
    /// Example: with mode 0 each item shows its whole content. With mode 1, an item with iFrameIdx
    /// 3 shows only the part selected by frame 3.
    /// </summary>
    public int iShowMode
    {
      get { return this._iShowMode; }
      set { this._iShowMode = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lPid, 0);
      // The nested struct and the list are cast so that the struct overload and the generic object
      // overload of Write are chosen. Neither property has an initializer, so both are null until
      // set.
      _os.Write((JceStruct)this.tDecoration, 1);
      _os.Write((object)this.vEmoticon, 2);
      _os.Write(this.iShowMode, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.lPid = _is.Read(this.lPid, 0, false);
      this.tDecoration = (DecorationInfoRsp)_is.Read<DecorationInfoRsp>(this.tDecoration, 1, false);
      // The list is cast back to List<ExpressionEmoticonMsg> after reading, with the current list
      // as the default for a missing tag 2.
      this.vEmoticon = (List<ExpressionEmoticonMsg>)_is.Read(this.vEmoticon, 2, false);
      this.iShowMode = _is.Read(this.iShowMode, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.lPid, "lPid");
      _ds.Display(this.tDecoration, "tDecoration");
      _ds.Display(this.vEmoticon, "vEmoticon");
      _ds.Display(this.iShowMode, "iShowMode");
    }
  }
}
