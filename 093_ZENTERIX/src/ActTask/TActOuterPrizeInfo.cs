/*
 * Describes one prize offered by an activity task. It carries ids for the activity, task and
 * prize, display strings, type and status codes, a nested CommonPrizeInfo, two string
 * dictionaries, and remaining-share strings. The class is a flat tagged record: WriteTo writes
 * every property under its tag, ReadFrom restores the same tags, and Display prints them in the
 * same sequence. Instances arrive inside ReceivePrizeResp.prizeList, so this layout is nested
 * under that response's tag 2.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ActTask
{
	public sealed class TActOuterPrizeInfo : JceStruct
	{
		/// <summary>
		/// Scalar fields start at zero or an empty string; commonPrizeInfo and the two dictionaries
		/// have no initializer and start null.
		/// </summary>
		private int _actId = 0;
		private int _taskId = 0;
		private int _prizeId = 0;
		private string _prizeName = "";
		private int _prizeType = 0;
		private string _prizeImg = "";
		private int _awardType = 0;
		private int _prizeStatus = 0;
		/// <summary>
		/// prizeLeftPercent and prizeDailyLeftPercent are held as strings rather than numbers, so
		/// any arithmetic on them means parsing them first.
		/// </summary>
		private string _prizeLeftPercent = "";
		private int _proxyActionType = 0;
		private string _receiveMsg = "";
		private string _prizeDailyLeftPercent = "";
		private int _prizeTime = 0;
		public TActOuterPrizeInfo()
		{
		}
		public int actId
		{
			get {return _actId;}
			set {this._actId = value;}
		}
		public int taskId
		{
			get {return _taskId;}
			set {this._taskId = value;}
		}
		public int prizeId
		{
			get {return _prizeId;}
			set {this._prizeId = value;}
		}
		public string prizeName
		{
			get {return _prizeName;}
			set {this._prizeName = value;}
		}
		public int prizeType
		{
			get {return _prizeType;}
			set {this._prizeType = value;}
		}
		public string prizeImg
		{
			get {return _prizeImg;}
			set {this._prizeImg = value;}
		}
		public int awardType
		{
			get {return _awardType;}
			set {this._awardType = value;}
		}
		public int prizeStatus
		{
			get {return _prizeStatus;}
			set {this._prizeStatus = value;}
		}
		public CommonPrizeInfo commonPrizeInfo
		{
			get;
			set;
		}
		public string prizeLeftPercent
		{
			get {return _prizeLeftPercent;}
			set {this._prizeLeftPercent = value;}
		}
		public Dictionary<string, string> proxyExtendInfo
		{
			get;
			set;
		}
		public int proxyActionType
		{
			get {return _proxyActionType;}
			set {this._proxyActionType = value;}
		}
		public Dictionary<string, string> prizeExtraParam
		{
			get;
			set;
		}
		public string receiveMsg
		{
			get {return _receiveMsg;}
			set {this._receiveMsg = value;}
		}
		public string prizeDailyLeftPercent
		{
			get {return _prizeDailyLeftPercent;}
			set {this._prizeDailyLeftPercent = value;}
		}
		public int prizeTime
		{
			get {return _prizeTime;}
			set {this._prizeTime = value;}
		}
		/// <summary>
		/// Tags run 0 to 12 and then 14 to 16, with no property on 13. Fields are matched only by
		/// tag, so WriteTo and ReadFrom must keep each property on the same number.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(actId, 0);
			_os.Write(taskId, 1);
			_os.Write(prizeId, 2);
			_os.Write(prizeName, 3, true);
			_os.Write(prizeType, 4);
			_os.Write(prizeImg, 5, true);
			_os.Write(awardType, 6);
			_os.Write(prizeStatus, 7);
			_os.Write(commonPrizeInfo, 8);
			_os.Write(prizeLeftPercent, 9, true);
			_os.Write(proxyExtendInfo, 10);
			_os.Write(proxyActionType, 11);
			_os.Write(prizeExtraParam, 12);
			_os.Write(receiveMsg, 14, true);
			_os.Write(prizeDailyLeftPercent, 15, true);
			_os.Write(prizeTime, 16);
		}
		/// <summary>
		/// Reads mirror the WriteTo tags one for one, including the jump from 12 to 14; the struct
		/// and dictionary reads are cast back from the generic Read result.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			actId = _is.Read(actId, 0, false);
			taskId = _is.Read(taskId, 1, false);
			prizeId = _is.Read(prizeId, 2, false);
			prizeName = _is.Read(prizeName, 3, false);
			prizeType = _is.Read(prizeType, 4, false);
			prizeImg = _is.Read(prizeImg, 5, false);
			awardType = _is.Read(awardType, 6, false);
			prizeStatus = _is.Read(prizeStatus, 7, false);
			commonPrizeInfo = (CommonPrizeInfo)_is.Read<CommonPrizeInfo>(commonPrizeInfo, 8, false);
			prizeLeftPercent = _is.Read(prizeLeftPercent, 9, false);
			proxyExtendInfo = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(proxyExtendInfo, 10, false);
			proxyActionType = _is.Read(proxyActionType, 11, false);
			prizeExtraParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(prizeExtraParam, 12, false);
			receiveMsg = _is.Read(receiveMsg, 14, false);
			prizeDailyLeftPercent = _is.Read(prizeDailyLeftPercent, 15, false);
			prizeTime = _is.Read(prizeTime, 16, false);
		}
		/// <summary>
		/// Display lists the properties in tag order under their own names.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(actId, "actId");
			_ds.Display(taskId, "taskId");
			_ds.Display(prizeId, "prizeId");
			_ds.Display(prizeName, "prizeName");
			_ds.Display(prizeType, "prizeType");
			_ds.Display(prizeImg, "prizeImg");
			_ds.Display(awardType, "awardType");
			_ds.Display(prizeStatus, "prizeStatus");
			_ds.Display(commonPrizeInfo, "commonPrizeInfo");
			_ds.Display(prizeLeftPercent, "prizeLeftPercent");
			_ds.Display(proxyExtendInfo, "proxyExtendInfo");
			_ds.Display(proxyActionType, "proxyActionType");
			_ds.Display(prizeExtraParam, "prizeExtraParam");
			_ds.Display(receiveMsg, "receiveMsg");
			_ds.Display(prizeDailyLeftPercent, "prizeDailyLeftPercent");
			_ds.Display(prizeTime, "prizeTime");
		}
	}
}//namespace ActTask
