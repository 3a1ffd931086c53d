/*
 * Describes an emoticon package for display: id, name, type, cover, usable emoticons, expired
 * ones, lock state with its message, and ids that cannot be shown. These fill tags 0 to 8. The
 * three lists, under tags 4, 5 and 8, are written as generic objects and read back with casts.
 * Lock state spans two fields: iIsLocked says whether the package is locked, and sLockedMsg holds
 * the text to show when it is.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 表情包
  /// </summary>
  public sealed class ExpressionEmoticonPackage : JceStruct
  {
    /// <summary>
    /// 表情包ID
    /// </summary>
    private string _sPackageId = "";
    public string sPackageId
    {
      get { return this._sPackageId; }
      set { this._sPackageId = value; }
    }
    /// <summary>
    /// 表情包名称
    /// </summary>
    private string _sName = "";
    public string sName
    {
      get { return this._sName; }
      set { this._sName = value; }
    }
    /// <summary>
    /// 表情类型 0:一般类型(1代表会员) 1:会员类型
    /// </summary>
    private int _iType = default;
    /// <summary>
    /// Per the field note, 0 is a general package and 1 a member package.
    /// </summary>
    public int iType
    {
      get { return this._iType; }
      set { this._iType = value; }
    }
    /// <summary>
    /// 表情封面图
    /// </summary>
    private string _sCoverUrl = "";
    public string sCoverUrl
    {
      get { return this._sCoverUrl; }
      set { this._sCoverUrl = value; }
    }
    /// <summary>
    /// 表情数据
    /// </summary>
    public List<ExpressionEmoticon> vEmoticon { get; set; }
    /// <summary>
    /// 已过期表情数据
    /// </summary>
    public List<UnavailEmoticon> vUnavailEmoticon { get; set; }
    /// <summary>
    /// 是否上锁, 1-锁 0-未锁
    /// </summary>
    private int _iIsLocked = default;
    /// <summary>
    /// 1 means locked and 0 unlocked, so the initial 0 leaves a package unlocked when tag 6 is
    /// absent.
    /// </summary>
    public int iIsLocked
    {
      get { return this._iIsLocked; }
      set { this._iIsLocked = value; }
    }
    /// <summary>
    /// 锁定时提示
    /// </summary>
    private string _sLockedMsg = "";
    public string sLockedMsg
    {
      get { return this._sLockedMsg; }
      set { this._sLockedMsg = value; }
    }
    /// <summary>
    /// 不可展示表情id对应的明细原因
    /// </summary>
    public List<string> vUnDisplayableId { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.sPackageId, 0, true);
      _os.Write(this.sName, 1, true);
      _os.Write(this.iType, 2);
      _os.Write(this.sCoverUrl, 3, true);
      // The list properties have no initializer, so they stay null until assigned or read. The
      // object cast sends them to the generic Write overload.
      _os.Write((object)this.vEmoticon, 4);
      _os.Write((object)this.vUnavailEmoticon, 5);
      _os.Write(this.iIsLocked, 6);
      _os.Write(this.sLockedMsg, 7, true);
      _os.Write((object)this.vUnDisplayableId, 8);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.sPackageId = _is.Read(this.sPackageId, 0, false);
      this.sName = _is.Read(this.sName, 1, false);
      this.iType = _is.Read(this.iType, 2, false);
      this.sCoverUrl = _is.Read(this.sCoverUrl, 3, false);
      // Each list is cast back to its element type after reading, and the current list is passed
      // as the default for a missing tag.
      this.vEmoticon = (List<ExpressionEmoticon>)_is.Read(this.vEmoticon, 4, false);
      this.vUnavailEmoticon = (List<UnavailEmoticon>)_is.Read(this.vUnavailEmoticon, 5, false);
      this.iIsLocked = _is.Read(this.iIsLocked, 6, false);
      this.sLockedMsg = _is.Read(this.sLockedMsg, 7, false);
      // Per its note, this list holds the detailed reasons for emoticon ids that cannot be
      // displayed, stored as plain strings.
      this.vUnDisplayableId = (List<string>)_is.Read(this.vUnDisplayableId, 8, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.sPackageId, "sPackageId");
      _ds.Display(this.sName, "sName");
      _ds.Display(this.iType, "iType");
      _ds.Display(this.sCoverUrl, "sCoverUrl");
      _ds.Display(this.vEmoticon, "vEmoticon");
      _ds.Display(this.vUnavailEmoticon, "vUnavailEmoticon");
      _ds.Display(this.iIsLocked, "iIsLocked");
      _ds.Display(this.sLockedMsg, "sLockedMsg");
      _ds.Display(this.vUnDisplayableId, "vUnDisplayableId");
    }
  }
}
