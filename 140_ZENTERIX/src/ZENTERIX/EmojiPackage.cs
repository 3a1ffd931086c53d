/*
 * Describes a sticker package as a viewer sees it: id and identifier, unlock status, price,
 * expiry, auto-renewal flag and two button texts. WriteTo and ReadFrom map these to tags 0 to 7 in
 * declaration order, and Display lists them by name. iStatus and lExpireTime must be read
 * together, because the expiry alone cannot tell a locked package from a permanently unlocked one.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 贴纸视图数据
  /// </summary>
  public sealed class EmojiPackage : JceStruct
  {
    /// <summary>
    /// 贴纸包ID
    /// </summary>
    private long _lPackageId = default;
    public long lPackageId
    {
      get { return this._lPackageId; }
      set { this._lPackageId = value; }
    }
    /// <summary>
    /// 贴纸包标识
    /// </summary>
    private string _sPackIdentify = "";
    public string sPackIdentify
    {
      get { return this._sPackIdentify; }
      set { this._sPackIdentify = value; }
    }
    /// <summary>
    /// 解锁状态 1-已经解锁 2-未解锁
    /// </summary>
    private int _iStatus = default;
    /// <summary>
    /// 1 means unlocked and 2 locked. The initial 0 is neither, so an instance whose tag 2 was
    /// never read has no defined status.
    /// </summary>
    public int iStatus
    {
      get { return this._iStatus; }
      set { this._iStatus = value; }
    }
    /// <summary>
    /// 价格
    /// </summary>
    private int _iPrice = default;
    public int iPrice
    {
      get { return this._iPrice; }
      set { this._iPrice = value; }
    }
    /// <summary>
    /// 过期时间 0表示未解锁或者永久解锁，具体参考iStatus
    /// </summary>
    private long _lExpireTime = default;
    /// <summary>
    /// Example: iStatus 1 with lExpireTime 0 is a permanent unlock, while iStatus 2 with
    /// lExpireTime 0 is simply locked. Only a non-zero value gives an actual expiry.
    /// </summary>
    public long lExpireTime
    {
      get { return this._lExpireTime; }
      set { this._lExpireTime = value; }
    }
    /// <summary>
    /// 表情包购买按钮文案
    /// </summary>
    private string _sRechargeBtonText = "";
    public string sRechargeBtonText
    {
      get { return this._sRechargeBtonText; }
      set { this._sRechargeBtonText = value; }
    }
    /// <summary>
    /// 表情包是否开启自动续费 1为开启
    /// </summary>
    private int _iAutoRenewal = default;
    /// <summary>
    /// Only 1 turns auto-renewal on. Any other value, including the initial 0, means it is off.
    /// </summary>
    public int iAutoRenewal
    {
      get { return this._iAutoRenewal; }
      set { this._iAutoRenewal = value; }
    }
    /// <summary>
    /// 表情包图片视图casher跳转文案
    /// </summary>
    private string _sGuideBtnText = "";
    public string sGuideBtnText
    {
      get { return this._sGuideBtnText; }
      set { this._sGuideBtnText = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lPackageId, 0);
      _os.Write(this.sPackIdentify, 1, true);
      _os.Write(this.iStatus, 2);
      _os.Write(this.iPrice, 3);
      _os.Write(this.lExpireTime, 4);
      _os.Write(this.sRechargeBtonText, 5, true);
      _os.Write(this.iAutoRenewal, 6);
      _os.Write(this.sGuideBtnText, 7, true);
    }

    /// <summary>
    /// All eight tags are optional on read. A missing tag leaves the property at the value it held
    /// before the call.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      this.lPackageId = _is.Read(this.lPackageId, 0, false);
      this.sPackIdentify = _is.Read(this.sPackIdentify, 1, false);
      this.iStatus = _is.Read(this.iStatus, 2, false);
      this.iPrice = _is.Read(this.iPrice, 3, false);
      this.lExpireTime = _is.Read(this.lExpireTime, 4, false);
      this.sRechargeBtonText = _is.Read(this.sRechargeBtonText, 5, false);
      this.iAutoRenewal = _is.Read(this.iAutoRenewal, 6, false);
      this.sGuideBtnText = _is.Read(this.sGuideBtnText, 7, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.lPackageId, "lPackageId");
      _ds.Display(this.sPackIdentify, "sPackIdentify");
      _ds.Display(this.iStatus, "iStatus");
      _ds.Display(this.iPrice, "iPrice");
      _ds.Display(this.lExpireTime, "lExpireTime");
      _ds.Display(this.sRechargeBtonText, "sRechargeBtonText");
      _ds.Display(this.iAutoRenewal, "iAutoRenewal");
      _ds.Display(this.sGuideBtnText, "sGuideBtnText");
    }
  }
}
