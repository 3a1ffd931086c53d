/*
 * Builds a send request: the sender identity, receiver uid, data type, payload bytes, client
 * message id and a string-to-string property map, under tags 0 to 5. WriteTo and ReadFrom use
 * matching tags. The reference-typed properties (tUserId, vData and mMsgProperty) have no
 * initializers, so they stay null until set. Display prints every field in tag order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgSendReq : JceStruct
  {
    public UserId tUserId
    {
      get; set;
    }

    public long lRcvrUid
    {
      get { return _lRcvrUid; }
      set { _lRcvrUid = value; }
    }
    public int iDataType
    {
      get { return _iDataType; }
      set { _iDataType = value; }
    }

    /// <summary>
    /// Payload bytes written at tag 3; MsgItem carries the same kind of list at tag 4.
    /// </summary>
    public List<byte> vData
    {
      get; set;
    }

    /// <summary>
    /// 客户端生成唯一,与端类型构成唯一键,送回携带,错误错将内容封装后返回,客户自行处理重发
    /// </summary>
    public long lClientMsgId
    {
      get { return _lClientMsgId; }
      set { _lClientMsgId = value; }
    }

    /// <summary>
    /// Extra properties as a string-to-string map, sent at tag 5.
    /// </summary>
    public Dictionary<string, string> mMsgProperty
    {
      get; set;
    }
    private long _lRcvrUid;
    private int _iDataType;
    private long _lClientMsgId;
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(tUserId, 0);
      _os.Write(lRcvrUid, 1);
      _os.Write(iDataType, 2);
      _os.Write(vData, 3);
      _os.Write(lClientMsgId, 4);
      _os.Write(mMsgProperty, 5);
    }
    /// <summary>
    /// Struct, list and map reads return objects and are cast back to UserId, List&lt;byte&gt; and
    /// Dictionary&lt;string, string&gt;. A missing tag leaves the current value, which is null for
    /// these on a fresh object.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      tUserId = (UserId)_is.Read(tUserId, 0, false);
      lRcvrUid = _is.Read(lRcvrUid, 1, false);
      iDataType = _is.Read(iDataType, 2, false);
      vData = (List<byte>)_is.Read(vData, 3, false);
      lClientMsgId = _is.Read(lClientMsgId, 4, false);
      mMsgProperty = (Dictionary<string, string>)_is.Read(mMsgProperty, 5, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tUserId, "tUserId");
      _ds.Display(lRcvrUid, "lRcvrUid");
      _ds.Display(iDataType, "iDataType");
      _ds.Display(vData, "vData");
      _ds.Display(lClientMsgId, "lClientMsgId");
      _ds.Display(mMsgProperty, "mMsgProperty");
    }
  }
}
