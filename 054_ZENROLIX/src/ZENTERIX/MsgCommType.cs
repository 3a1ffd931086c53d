/*
 * Holds one message card of five fields (title, body, picture, jump link and flag) and moves it
 * through a Jce stream under tags 0 to 4. WriteTo and ReadFrom must keep matching tag numbers,
 * because the tag, not the position in the method, tells the reader which field a value belongs
 * to. Display prints the same fields in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgCommType : JceStruct
  {
    /// <summary>
    /// 标题
    /// </summary>

    public string sTitle
    {
      get { return _sTitle; }
      set { _sTitle = value; }
    }
    /// <summary>
    /// 消息体
    /// </summary>

    public string sBody
    {
      get { return _sBody; }
      set { _sBody = value; }
    }
    /// <summary>
    /// 图片url
    /// </summary>

    public string sPic
    {
      get { return _sPic; }
      set { _sPic = value; }
    }

    public string sJumpUrl
    {
      get { return _sJumpUrl; }
      set { _sJumpUrl = value; }
    }
    /// <summary>
    /// 标记位
    /// </summary>
    public long iFlag
    {
      get { return _iFlag; }
      set { _iFlag = value; }
    }
    private string _sTitle = "";
    private string _sBody = "";
    private string _sPic = "";
    private string _sJumpUrl = "";
    private long _iFlag;
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(sTitle, 0, false);
      _os.Write(sBody, 1, false);
      _os.Write(sPic, 2, false);
      _os.Write(sJumpUrl, 3, false);
      // iFlag is a long, so it goes through the numeric Write overload with no third argument like
      // the string fields.
      _os.Write(iFlag, 4);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      sTitle = _is.Read(sTitle, 0, false);
      sBody = _is.Read(sBody, 1, false);
      sPic = _is.Read(sPic, 2, false);
      sJumpUrl = _is.Read(sJumpUrl, 3, false);
      // Every read passes the field's current value and false, so a missing tag leaves that field
      // as it was: a fresh object keeps empty strings and an iFlag of 0.
      iFlag = _is.Read(iFlag, 4, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(sTitle, "sTitle");
      _ds.Display(sBody, "sBody");
      _ds.Display(sPic, "sPic");
      _ds.Display(sJumpUrl, "sJumpUrl");
      _ds.Display(iFlag, "iFlag");
    }
  }
}
