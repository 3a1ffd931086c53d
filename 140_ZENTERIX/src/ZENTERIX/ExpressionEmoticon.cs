/*
 * Describes one expression emoticon: its id and name, an escape string the server substitutes,
 * plain and extended image links, a format code, sprite frame size, flexi-format links, price and
 * owning package. WriteTo writes the eleven fields under tags 0 to 10 in declaration order,
 * ReadFrom reads the same tags as optional, and Display prints them by name. Instances of this
 * type make up the vEmoticon list of ExpressionEmoticonPackage, which that package reads from tag
 * 4.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 表情数据
  /// </summary>
  public sealed class ExpressionEmoticon : JceStruct
  {
    /// <summary>
    /// 表情id
    /// </summary>
    private string _sId = "";
    public string sId
    {
      get { return this._sId; }
      set { this._sId = value; }
    }
    /// <summary>
    /// 表情名称
    /// </summary>
    private string _sName = "";
    public string sName
    {
      get { return this._sName; }
      set { this._sName = value; }
    }
    /// <summary>
    /// 服务端根据业务需求自己定义的字符串替换
    /// </summary>
    private string _sEscape = "";
    public string sEscape
    {
      get { return this._sEscape; }
      set { this._sEscape = value; }
    }
    /// <summary>
    /// 图地址
    /// </summary>
    private string _sUrl = "";
    public string sUrl
    {
      get { return this._sUrl; }
      set { this._sUrl = value; }
    }
    /// <summary>
    /// 扩展图地址
    /// </summary>
    private string _sExtraUrl = "";
    public string sExtraUrl
    {
      get { return this._sExtraUrl; }
      set { this._sExtraUrl = value; }
    }
    /// <summary>
    /// 0:png 1:gif 2:apng
    /// </summary>
    private int _iType = default;
    /// <summary>
    /// 0 is png, 1 gif and 2 apng, so the default 0 means png when tag 5 is absent.
    /// </summary>
    public int iType
    {
      get { return this._iType; }
      set { this._iType = value; }
    }
    /// <summary>
    /// 雪碧图单元长宽
    /// </summary>
    private int _iFrameSize = default;
    /// <summary>
    /// One value serves as both the width and the height of a sprite cell, so the cells are square.
    /// </summary>
    public int iFrameSize
    {
      get { return this._iFrameSize; }
      set { this._iFrameSize = value; }
    }
    /// <summary>
    /// flexi格式地址(优先下载)
    /// </summary>
    private string _sFlexiUrl = "";
    /// <summary>
    /// Per the field notes, flexi links are fetched before the plain sUrl and sExtraUrl links.
    /// </summary>
    public string sFlexiUrl
    {
      get { return this._sFlexiUrl; }
      set { this._sFlexiUrl = value; }
    }
    /// <summary>
    /// 表情价格，iPrice=0免费表情，不走下单协议，iPrice>0收费表情，走下单协议
    /// </summary>
    private int _iPrice = default;
    /// <summary>
    /// Example: iPrice 0 marks a free emoticon that skips the order flow, and iPrice 5 marks a paid
    /// one that must go through it.
    /// </summary>
    public int iPrice
    {
      get { return this._iPrice; }
      set { this._iPrice = value; }
    }
    /// <summary>
    /// 扩展flexi格式地址(优先下载)
    /// </summary>
    private string _sExtraFlexiUrl = "";
    public string sExtraFlexiUrl
    {
      get { return this._sExtraFlexiUrl; }
      set { this._sExtraFlexiUrl = value; }
    }
    /// <summary>
    /// 表情包ID
    /// </summary>
    private long _lPackageId = default;
    public long lPackageId
    {
      get { return this._lPackageId; }
      set { this._lPackageId = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
      // This struct starts with a string at tag 0, and every string field passes the extra true
      // argument.
      _os.Write(this.sId, 0, true);
      _os.Write(this.sName, 1, true);
      _os.Write(this.sEscape, 2, true);
      _os.Write(this.sUrl, 3, true);
      _os.Write(this.sExtraUrl, 4, true);
      _os.Write(this.iType, 5);
      _os.Write(this.iFrameSize, 6);
      _os.Write(this.sFlexiUrl, 7, true);
      _os.Write(this.iPrice, 8);
      _os.Write(this.sExtraFlexiUrl, 9, true);
      _os.Write(this.lPackageId, 10);
    }

    /// <summary>
    /// Each tag is optional, so a stream that carries only tags 0 to 9 leaves lPackageId at its
    /// current value.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      this.sId = _is.Read(this.sId, 0, false);
      this.sName = _is.Read(this.sName, 1, false);
      this.sEscape = _is.Read(this.sEscape, 2, false);
      this.sUrl = _is.Read(this.sUrl, 3, false);
      this.sExtraUrl = _is.Read(this.sExtraUrl, 4, false);
      this.iType = _is.Read(this.iType, 5, false);
      this.iFrameSize = _is.Read(this.iFrameSize, 6, false);
      this.sFlexiUrl = _is.Read(this.sFlexiUrl, 7, false);
      this.iPrice = _is.Read(this.iPrice, 8, false);
      this.sExtraFlexiUrl = _is.Read(this.sExtraFlexiUrl, 9, false);
      this.lPackageId = _is.Read(this.lPackageId, 10, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.sId, "sId");
      _ds.Display(this.sName, "sName");
      _ds.Display(this.sEscape, "sEscape");
      _ds.Display(this.sUrl, "sUrl");
      _ds.Display(this.sExtraUrl, "sExtraUrl");
      _ds.Display(this.iType, "iType");
      _ds.Display(this.iFrameSize, "iFrameSize");
      _ds.Display(this.sFlexiUrl, "sFlexiUrl");
      _ds.Display(this.iPrice, "iPrice");
      _ds.Display(this.sExtraFlexiUrl, "sExtraFlexiUrl");
      _ds.Display(this.lPackageId, "lPackageId");
    }
  }
}
