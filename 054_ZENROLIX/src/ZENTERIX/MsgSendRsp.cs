/*
 * Carries the outcome of a send: the stored MsgItem at tag 0, an error text, the client message id
 * and a status int, written, read and printed in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class MsgSendRsp : JceStruct
  {
    public MsgItem tMsgItem
    {
      get; set;
    }

    public string sErrMsg
    {
      get { return _sErrMsg; }
      set { _sErrMsg = value; }
    }
    /// <summary>
    /// Shares its name with MsgSendReq.lClientMsgId, which is sent at tag 4; here it sits at tag 2.
    /// </summary>
    public long lClientMsgId
    {
      get { return _lClientMsgId; }
      set { _lClientMsgId = value; }
    }

    public int iOptStatus
    {
      get { return _iOptStatus; }
      set { _iOptStatus = value; }
    }
    private string _sErrMsg = "";
    private long _lClientMsgId;
    private int _iOptStatus;
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(tMsgItem, 0);
      _os.Write(sErrMsg, 1, false);
      _os.Write(lClientMsgId, 2);
      _os.Write(iOptStatus, 3);
    }
    public override void ReadFrom(JceInputStream _is)
    {
      // tMsgItem decodes through MsgItem's own tags and is cast back. Without tag 0 it keeps its
      // current value, which is null on a fresh reply.
      tMsgItem = (MsgItem)_is.Read(tMsgItem, 0, false);
      sErrMsg = _is.Read(sErrMsg, 1, false);
      lClientMsgId = _is.Read(lClientMsgId, 2, false);
      iOptStatus = _is.Read(iOptStatus, 3, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tMsgItem, "tMsgItem");
      _ds.Display(sErrMsg, "sErrMsg");
      _ds.Display(lClientMsgId, "lClientMsgId");
      _ds.Display(iOptStatus, "iOptStatus");
    }
  }
}
