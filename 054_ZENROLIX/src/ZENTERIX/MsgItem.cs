/*
 * Represents one message: its id, sender and receiver uids, data type, payload bytes and server
 * time, under tags 0 to 5. MsgSendRsp and MsgSession both embed it, so its tags must stay stable
 * for either of them to decode. WriteTo, ReadFrom and Display all walk the fields in the same tag
 * order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgItem : JceStruct
  {
    /// <summary>
    /// 消息ID
    /// </summary>
    public long lMsgId
    {
      get { return _lMsgId; }
      set { _lMsgId = value; }
    }

    /// <summary>
    /// 发送时填自己的uid
    /// </summary>
    public long lSndrUid
    {
      get { return _lSndrUid; }
      set { _lSndrUid = value; }
    }

    public long lRcvrUid
    {
      get { return _lRcvrUid; }
      set { _lRcvrUid = value; }
    }
    /// <summary>
    /// 消息类型
    /// </summary>
    public int iDataType
    {
      get { return _iDataType; }
      set { _iDataType = value; }
    }

    /// <summary>
    /// Payload held as a list of bytes. It has no initializer and is null until it is set or read.
    /// </summary>
    public List<byte> vData
    {
      get; set;
    }

    /// <summary>
    /// 服务器产生
    /// </summary>
    public long lTime
    {
      get { return _lTime; }
      set { _lTime = value; }
    }
    private long _lMsgId;
    private long _lSndrUid;
    private long _lRcvrUid;
    private int _iDataType;
    private long _lTime;
    /// <summary>
    /// Tags run 0 to 5 in field order; changing a number would make a peer read the value into a
    /// different field.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(lMsgId, 0);
      _os.Write(lSndrUid, 1);
      _os.Write(lRcvrUid, 2);
      _os.Write(iDataType, 3);
      _os.Write(vData, 4);
      _os.Write(lTime, 5);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      // Each read uses the current value as the fallback for an absent tag, so missing numeric
      // fields stay 0 on a fresh item.
      lMsgId = _is.Read(lMsgId, 0, false);
      lSndrUid = _is.Read(lSndrUid, 1, false);
      lRcvrUid = _is.Read(lRcvrUid, 2, false);
      iDataType = _is.Read(iDataType, 3, false);
      vData = (List<byte>)_is.Read(vData, 4, false);
      lTime = _is.Read(lTime, 5, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lMsgId, "lMsgId");
      _ds.Display(lSndrUid, "lSndrUid");
      _ds.Display(lRcvrUid, "lRcvrUid");
      _ds.Display(iDataType, "iDataType");
      _ds.Display(vData, "vData");
      _ds.Display(lTime, "lTime");
    }
  }
}
