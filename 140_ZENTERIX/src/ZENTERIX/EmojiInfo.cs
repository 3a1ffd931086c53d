/*
 * Describes one emoji (type, string id, price and the package it belongs to) and moves it through
 * the Jce tagged format under tags 0 to 3. Display prints the same four fields. ReadFrom treats
 * every tag as optional, so a fresh instance read from a stream that lacks a tag keeps its initial
 * 0 or empty string.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// Emoji
  /// </summary>
  public sealed class EmojiInfo : JceStruct
  {
    /// <summary>
    /// 类型
    /// </summary>
    private int _iType = default;
    public int iType
    {
      get { return this._iType; }
      set { this._iType = value; }
    }
    /// <summary>
    /// ID
    /// </summary>
    private string _sId = "";
    public string sId
    {
      get { return this._sId; }
      set { this._sId = value; }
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
    /// 关联表情包ID
    /// </summary>
    private long _lPackageId = default;
    public long lPackageId
    {
      get { return this._lPackageId; }
      set { this._lPackageId = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.iType, 0);
      // sId is a string here, so it takes the extra true argument that the numeric fields do not.
      _os.Write(this.sId, 1, true);
      _os.Write(this.iPrice, 2);
      _os.Write(this.lPackageId, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.iType = _is.Read(this.iType, 0, false);
      this.sId = _is.Read(this.sId, 1, false);
      this.iPrice = _is.Read(this.iPrice, 2, false);
      this.lPackageId = _is.Read(this.lPackageId, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.iType, "iType");
      _ds.Display(this.sId, "sId");
      _ds.Display(this.iPrice, "iPrice");
      _ds.Display(this.lPackageId, "lPackageId");
    }
  }
}
