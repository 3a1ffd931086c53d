/*
 * Carries the prompt shown when a resource must be unlocked: unlock type, title and description, a
 * button's type and text, and where the button leads. iGoType decides how sJumpUrl is interpreted,
 * and mParam holds extra string pairs. All eight fields go through the Jce tagged format under
 * tags 0 to 7 and are read back as optional, and Display prints them by name.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// ResourceUnlock
  /// </summary>
  public sealed class EmoticonUnlockInfo : JceStruct
  {
    /// <summary>
    /// 资源解锁类型
    /// </summary>
    private int _iUnlockType = default;
    public int iUnlockType
    {
      get { return this._iUnlockType; }
      set { this._iUnlockType = value; }
    }
    /// <summary>
    /// 解锁标题
    /// </summary>
    private string _sUnlockTitle = "";
    public string sUnlockTitle
    {
      get { return this._sUnlockTitle; }
      set { this._sUnlockTitle = value; }
    }
    /// <summary>
    /// 解锁描述
    /// </summary>
    private string _sUnlockDesc = "";
    public string sUnlockDesc
    {
      get { return this._sUnlockDesc; }
      set { this._sUnlockDesc = value; }
    }
    /// <summary>
    /// 按钮类型
    /// </summary>
    private string _sButtonType = "";
    public string sButtonType
    {
      get { return this._sButtonType; }
      set { this._sButtonType = value; }
    }
    /// <summary>
    /// 按钮文本
    /// </summary>
    private string _sButtonText = "";
    public string sButtonText
    {
      get { return this._sButtonText; }
      set { this._sButtonText = value; }
    }
    /// <summary>
    /// 跳转类型 1-搜索关键词 2-Scheme URI链接 3-HTTP URL链接
    /// </summary>
    private int _iGoType = default;
    /// <summary>
    /// Example: with iGoType 1 sJumpUrl is a search keyword, with 2 a scheme URI and with 3 an HTTP
    /// URL. The same string field serves all three cases.
    /// </summary>
    public int iGoType
    {
      get { return this._iGoType; }
      set { this._iGoType = value; }
    }
    /// <summary>
    /// 跳转链接
    /// </summary>
    private string _sJumpUrl = "";
    public string sJumpUrl
    {
      get { return this._sJumpUrl; }
      set { this._sJumpUrl = value; }
    }
    /// <summary>
    /// 预留字段
    /// </summary>
    public Dictionary<string, string> mParam { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.iUnlockType, 0);
      _os.Write(this.sUnlockTitle, 1, true);
      _os.Write(this.sUnlockDesc, 2, true);
      _os.Write(this.sButtonType, 3, true);
      _os.Write(this.sButtonText, 4, true);
      _os.Write(this.iGoType, 5);
      _os.Write(this.sJumpUrl, 6, true);
      // The dictionary is cast to the non-generic IDictionary so that the map overload of Write is
      // chosen for tag 7. mParam has no initializer and is null until it is set.
      _os.Write((System.Collections.IDictionary)this.mParam, 7);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.iUnlockType = _is.Read(this.iUnlockType, 0, false);
      this.sUnlockTitle = _is.Read(this.sUnlockTitle, 1, false);
      this.sUnlockDesc = _is.Read(this.sUnlockDesc, 2, false);
      this.sButtonType = _is.Read(this.sButtonType, 3, false);
      this.sButtonText = _is.Read(this.sButtonText, 4, false);
      this.iGoType = _is.Read(this.iGoType, 5, false);
      this.sJumpUrl = _is.Read(this.sJumpUrl, 6, false);
      // The map comes back untyped and is cast back to Dictionary<string, string>, with the
      // current mParam passed as the default.
      this.mParam = (Dictionary<string, string>)_is.Read(this.mParam, 7, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.iUnlockType, "iUnlockType");
      _ds.Display(this.sUnlockTitle, "sUnlockTitle");
      _ds.Display(this.sUnlockDesc, "sUnlockDesc");
      _ds.Display(this.sButtonType, "sButtonType");
      _ds.Display(this.sButtonText, "sButtonText");
      _ds.Display(this.iGoType, "iGoType");
      _ds.Display(this.sJumpUrl, "sJumpUrl");
      _ds.Display(this.mParam, "mParam");
    }
  }
}
