/*
 * Represents one conversation: its messages, new-message count, id, title, icon, type and
 * switches, plus nested user info, tags, mark info and a group id. MsgHistoryRsp carries a list of
 * these and MsgSessionRsp carries one, so both replies depend on the tags here. WriteTo, ReadFrom
 * and Display walk the fields in the same order. Tag 11 is not used, so sAction follows iUserTop
 * at tag 12.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgSession : JceStruct
  {
    /// <summary>
    /// Messages of this session as MsgItem entries at tag 0; null until set or read.
    /// </summary>
    public List<MsgItem> vMsgItem
    {
      get; set;
    }
    public int iNewMsgCount
    {
      get { return _iNewMsgCount; }
      set { _iNewMsgCount = value; }
    }
    public int iMsgShow
    {
      get { return _iMsgShow; }
      set { _iMsgShow = value; }
    }
    public long lId
    {
      get { return _lId; }
      set { _lId = value; }
    }

    public string sTitle
    {
      get { return _sTitle; }
      set { _sTitle = value; }
    }
    public string sIcon
    {
      get { return _sIcon; }
      set { _sIcon = value; }
    }
    public int iSessionType
    {
      get { return _iSessionType; }
      set { _iSessionType = value; }
    }
    public int iNotifySwitch
    {
      get { return _iNotifySwitch; }
      set { _iNotifySwitch = value; }
    }
    
    /// <summary>
    /// "关注关系 1:已关注 2:互相关注",扩展字段EM_UI_FEED_RELATION
    /// </summary>
    public int iRelation
    {
      get { return _iRelation; }
      set { _iRelation = value; }
    }

    /// <summary>
    /// Nested MsgUserExtInfo struct at tag 9; it has no initializer and is null until assigned.
    /// </summary>
    public MsgUserExtInfo tExtInfo
    {
      get; set;
    }

    public int iUserTop
    {
      get { return _iUserTop; }
      set { _iUserTop = value; }
    }

    public string sAction
    {
      get { return _sAction; }
      set { _sAction = value; }
    }

    public List<string> vTag
    {
      get; set;
    }

    /// <summary>
    /// Read and delete marks for the session, held as a MsgSessionMarkInfo at tag 14.
    /// </summary>
    public MsgSessionMarkInfo tMarkInfo
    {
      get; set;
    }

    public string sGroupId
    {
      get { return _sGroupId; }
      set { _sGroupId = value; }
    }
    /// <summary>
    /// Value fields start at 0 and strings start empty. The four reference properties (vMsgItem,
    /// tExtInfo, vTag and tMarkInfo) have no backing field and start null.
    /// </summary>
    private int _iNewMsgCount;
    private int _iMsgShow;
    private long _lId;
    private string _sTitle = "";
    private string _sIcon = "";
    private int _iSessionType;
    private int _iNotifySwitch;
    private int _iRelation;
    private int _iUserTop;
    private string _sAction = "";
    private string _sGroupId = "";
    /// <summary>
    /// Tags go from 0 to 10 and then from 12 to 15; keeping these numbers is what lets a reader
    /// match each value to its field.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(vMsgItem, 0);
      _os.Write(iNewMsgCount, 1);
      _os.Write(iMsgShow, 2);
      _os.Write(lId, 3);
      _os.Write(sTitle, 4, false);
      _os.Write(sIcon, 5, false);
      _os.Write(iSessionType, 6);
      _os.Write(iNotifySwitch, 7);
      _os.Write(iRelation, 8);
      _os.Write(tExtInfo, 9);
      _os.Write(iUserTop, 10);
      _os.Write(sAction, 12, false);
      _os.Write(vTag, 13);
      _os.Write(tMarkInfo, 14);
      _os.Write(sGroupId, 15, false);
    }
    /// <summary>
    /// Lists and nested structs come back as objects and are cast to their types. Any missing tag
    /// leaves the current value, so on a fresh session the counts read 0 and the strings read
    /// empty.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      vMsgItem = (List<MsgItem>)_is.Read(vMsgItem, 0, false);
      iNewMsgCount = _is.Read(iNewMsgCount, 1, false);
      iMsgShow = _is.Read(iMsgShow, 2, false);
      lId = _is.Read(lId, 3, false);
      sTitle = _is.Read(sTitle, 4, false);
      sIcon = _is.Read(sIcon, 5, false);
      iSessionType = _is.Read(iSessionType, 6, false);
      iNotifySwitch = _is.Read(iNotifySwitch, 7, false);
      iRelation = _is.Read(iRelation, 8, false);
      tExtInfo = (MsgUserExtInfo)_is.Read(tExtInfo, 9, false);
      iUserTop = _is.Read(iUserTop, 10, false);
      sAction = _is.Read(sAction, 12, false);
      vTag = (List<string>)_is.Read(vTag, 13, false);
      tMarkInfo = (MsgSessionMarkInfo)_is.Read(tMarkInfo, 14, false);
      sGroupId = _is.Read(sGroupId, 15, false);
    }
    /// <summary>
    /// Prints the fields in the same order as WriteTo, including the nested structs and lists.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(vMsgItem, "vMsgItem");
      _ds.Display(iNewMsgCount, "iNewMsgCount");
      _ds.Display(iMsgShow, "iMsgShow");
      _ds.Display(lId, "lId");
      _ds.Display(sTitle, "sTitle");
      _ds.Display(sIcon, "sIcon");
      _ds.Display(iSessionType, "iSessionType");
      _ds.Display(iNotifySwitch, "iNotifySwitch");
      _ds.Display(iRelation, "iRelation");
      _ds.Display(tExtInfo, "tExtInfo");
      _ds.Display(iUserTop, "iUserTop");
      _ds.Display(sAction, "sAction");
      _ds.Display(vTag, "vTag");
      _ds.Display(tMarkInfo, "tMarkInfo");
      _ds.Display(sGroupId, "sGroupId");
    }
  }
}
