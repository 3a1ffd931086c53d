/*
 * Carries a like or comment notice about a moment: who acted (icon, uid and nickname), the action
 * text, the target and its parent, the moment itself and a time. Its 15 fields sit under tags 0 to
 * 14. WriteTo emits them in tag order, ReadFrom reads them back from the same tags with each
 * current value as the fallback, and Display prints them by name. A fresh object read from a
 * partial stream keeps empty strings and zeros for the missing tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 点赞评论通知
  /// </summary>
  public sealed class MsgMomNotifyType : JceStruct
  {
    /// <summary>
    /// 操作用户的头像
    /// </summary>

    public string sIconUrl
    {
      get { return _sIconUrl; }
      set { _sIconUrl = value; }
    }
    /// <summary>
    /// 操作用户的uid
    /// </summary>
    public long lUid
    {
      get { return _lUid; }
      set { _lUid = value; }
    }

    /// <summary>
    /// 操作用户的呢称
    /// </summary>

    public string sNickName
    {
      get { return _sNickName; }
      set { _sNickName = value; }
    }

    /// <summary>
    /// 站内信文案说明
    /// </summary>

    public string sAction
    {
      get { return _sAction; }
      set { _sAction = value; }
    }
    /// <summary>
    /// 被操作对象的id，如点赞评论的id
    /// </summary>
    public long lTargetId
    {
      get { return _lTargetId; }
      set { _lTargetId = value; }
    }

    /// <summary>
    /// 被操作对象的名字，如点赞评论的文本
    /// </summary>

    public string sTargetName
    {
      get { return _sTargetName; }
      set { _sTargetName = value; }
    }

    /// <summary>
    /// 如果存在评论，其内容text
    /// </summary>

    public string sContent
    {
      get { return _sContent; }
      set { _sContent = value; }
    }
    /// <summary>
    /// 动态id
    /// </summary>
    public long lMomentId
    {
      get { return _lMomentId; }
      set { _lMomentId = value; }
    }

    /// <summary>
    /// 动态标题（仅供"热度提醒"使用）
    /// </summary>

    public string sMomentTitle
    {
      get { return _sMomentTitle; }
      set { _sMomentTitle = value; }
    }
    /// <summary>
    /// 作用时间
    /// </summary>
    public int iCTime
    {
      // Held as an int, while the ids around it are longs; it is written through the int overload
      // at tag 9.
      get { return _iCTime; }
      set { _iCTime = value; }
    }
    /// <summary>
    /// 动态类型（1纯文本, 2高清图）
    /// </summary>
    public int iMomType
    {
      // Kept as a plain int. The values listed in the summary are not checked here, so any int
      // round-trips through tag 10.
      get { return _iMomType; }
      set { _iMomType = value; }
    }

    /// <summary>
    /// 动态封面url（仅供"热度提醒"使用）
    /// </summary>

    public string sMomCover
    {
      get { return _sMomCover; }
      set { _sMomCover = value; }
    }
    /// <summary>
    /// 被操作对象的父ID，如点赞评论对应的父评论ID，点赞动态则对应动态ID
    /// </summary>
    public long lParentId
    {
      get { return _lParentId; }
      set { _lParentId = value; }
    }
    public long lComId
    {
      get { return _lComId; }
      set { _lComId = value; }
    }
    /// <summary>
    /// 动态发布者UID
    /// </summary>
    public long lMomPostUid
    {
      get { return _lMomPostUid; }
      set { _lMomPostUid = value; }
    }
    /// <summary>
    /// Backing fields are listed in tag order; string fields start empty and numeric ones start at
    /// 0.
    /// </summary>
    private string _sIconUrl = "";
    private long _lUid;
    private string _sNickName = "";
    private string _sAction = "";
    private long _lTargetId;
    private string _sTargetName = "";
    private string _sContent = "";
    private long _lMomentId;
    private string _sMomentTitle = "";
    private int _iCTime;
    private int _iMomType;
    private string _sMomCover = "";
    private long _lParentId;
    private long _lComId;
    private long _lMomPostUid;
    /// <summary>
    /// String fields use tags 0, 2, 3, 5, 6, 8 and 11, longs use tags 1, 4, 7, 12, 13 and 14, and
    /// the two ints use tags 9 and 10. A field added to both this method and ReadFrom would take
    /// tag 15, the first unused number.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(sIconUrl, 0, false);
      _os.Write(lUid, 1);
      _os.Write(sNickName, 2, false);
      _os.Write(sAction, 3, false);
      _os.Write(lTargetId, 4);
      _os.Write(sTargetName, 5, false);
      _os.Write(sContent, 6, false);
      _os.Write(lMomentId, 7);
      _os.Write(sMomentTitle, 8, false);
      _os.Write(iCTime, 9);
      _os.Write(iMomType, 10);
      _os.Write(sMomCover, 11, false);
      _os.Write(lParentId, 12);
      _os.Write(lComId, 13);
      _os.Write(lMomPostUid, 14);
    }
    /// <summary>
    /// Reads in the same tag order as WriteTo. For example, a stream holding only tags 1 and 7 sets
    /// lUid and lMomentId and leaves every other field at its current value.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      sIconUrl = _is.Read(sIconUrl, 0, false);
      lUid = _is.Read(lUid, 1, false);
      sNickName = _is.Read(sNickName, 2, false);
      sAction = _is.Read(sAction, 3, false);
      lTargetId = _is.Read(lTargetId, 4, false);
      sTargetName = _is.Read(sTargetName, 5, false);
      sContent = _is.Read(sContent, 6, false);
      lMomentId = _is.Read(lMomentId, 7, false);
      sMomentTitle = _is.Read(sMomentTitle, 8, false);
      iCTime = _is.Read(iCTime, 9, false);
      iMomType = _is.Read(iMomType, 10, false);
      sMomCover = _is.Read(sMomCover, 11, false);
      lParentId = _is.Read(lParentId, 12, false);
      lComId = _is.Read(lComId, 13, false);
      lMomPostUid = _is.Read(lMomPostUid, 14, false);
    }
    /// <summary>
    /// Prints the fields in tag order with their property names, at the indent level passed in.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(sIconUrl, "sIconUrl");
      _ds.Display(lUid, "lUid");
      _ds.Display(sNickName, "sNickName");
      _ds.Display(sAction, "sAction");
      _ds.Display(lTargetId, "lTargetId");
      _ds.Display(sTargetName, "sTargetName");
      _ds.Display(sContent, "sContent");
      _ds.Display(lMomentId, "lMomentId");
      _ds.Display(sMomentTitle, "sMomentTitle");
      _ds.Display(iCTime, "iCTime");
      _ds.Display(iMomType, "iMomType");
      _ds.Display(sMomCover, "sMomCover");
      _ds.Display(lParentId, "lParentId");
      _ds.Display(lComId, "lComId");
      _ds.Display(lMomPostUid, "lMomPostUid");
    }
  }
}
