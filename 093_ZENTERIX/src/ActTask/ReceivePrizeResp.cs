/*
 * Holds the answer to a prize claim: a status code and message, the list of prizes, a lock flag, a
 * precondition object and a check string. WriteTo, ReadFrom and Display walk the same six
 * properties on tags 0 to 5 in the same order. prizeList and actPreCondition start null, and the
 * rest start at zero or an empty string.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ActTask
{
	public sealed class ReceivePrizeResp : JceStruct
	{
		private int _status = 0;
		private string _msg = "";
		private int _isLock = 0;
		private string _checkUrl = "";
		public ReceivePrizeResp()
		{
		}
		public int status
		{
			get {return _status;}
			set {this._status = value;}
		}
		public string msg
		{
			get {return _msg;}
			set {this._msg = value;}
		}
		public List<ActTask.TActOuterPrizeInfo> prizeList
		{
			get;
			set;
		}
		public int isLock
		{
			get {return _isLock;}
			set {this._isLock = value;}
		}
		public ActTask.ActPreCondition actPreCondition
		{
			get;
			set;
		}
		public string checkUrl
		{
			get {return _checkUrl;}
			set {this._checkUrl = value;}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(status, 0);
			_os.Write(msg, 1, true);
			_os.Write(prizeList, 2);
			_os.Write(isLock, 3);
			_os.Write(actPreCondition, 4);
			_os.Write(checkUrl, 5, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			status = _is.Read(status, 0, false);
			msg = _is.Read(msg, 1, false);
			// Each element of prizeList is a TActOuterPrizeInfo, so that class's own tag layout
			// sits nested inside tag 2 of this response.
			prizeList = (List<ActTask.TActOuterPrizeInfo>)_is.Read<List<ActTask.TActOuterPrizeInfo>>(prizeList, 2, false);
			isLock = _is.Read(isLock, 3, false);
			actPreCondition = (ActTask.ActPreCondition)_is.Read<ActTask.ActPreCondition>(actPreCondition, 4, false);
			checkUrl = _is.Read(checkUrl, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(status, "status");
			_ds.Display(msg, "msg");
			_ds.Display(prizeList, "prizeList");
			_ds.Display(isLock, "isLock");
			_ds.Display(actPreCondition, "actPreCondition");
			_ds.Display(checkUrl, "checkUrl");
		}
	}
}//namespace ActTask
