/*
 * Holds the two string settings of a message center reply and converts them to and from the Jce
 * wire format. WriteTo puts sMsgRecvSet under tag 0 and sMsgNumNotice under tag 1, ReadFrom reads
 * the same tags back, and Display prints both fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgCenterSettingRsp : JceStruct
  {
    public string sMsgRecvSet
    {
      get { return _sMsgRecvSet; }
      set { _sMsgRecvSet = value; }
    }
    /// <summary>
    /// 空时为普通消息展示,空外的任意字符均弹窗 
    /// </summary>

    public string sMsgNumNotice
    {
      get { return _sMsgNumNotice; }
      set { _sMsgNumNotice = value; }
    }
    /// <summary>
    /// Both backing fields start empty, so an object that never reads tags 0 and 1 reports empty
    /// strings rather than null.
    /// </summary>
    private string _sMsgRecvSet = "";
    private string _sMsgNumNotice = "";
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(sMsgRecvSet, 0, false);
      _os.Write(sMsgNumNotice, 1, false);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      sMsgRecvSet = _is.Read(sMsgRecvSet, 0, false);
      sMsgNumNotice = _is.Read(sMsgNumNotice, 1, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(sMsgRecvSet, "sMsgRecvSet");
      _ds.Display(sMsgNumNotice, "sMsgNumNotice");
    }
  }
}
