/*
 * Holds an alert response in JCE form: a nested GameCeterResponse, a list of GameCardDetail, four
 * ints, three strings and a list of string keys, each bound to a fixed tag. WriteTo and ReadFrom
 * must give each field the same tag, and both walk the tags in ascending order. Display prints the
 * same fields by name and touches no stream.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace GameRelease 
{
	public sealed class GameLiveAlertResp : JceStruct
	{
		public GameCeterResponse response { get; set; }
		/// <summary>
		/// List properties have no initializer, so on a new instance they stay null until assigned
		/// or read.
		/// </summary>
		public List<GameCardDetail> gameCardDetailList { get; set; }
		private int _showPage;
		public int showPage
		{
			get { return _showPage; }
			set { _showPage = value; }
		}
		private int _viewTime;
		public int viewTime
		{
			get { return _viewTime; }
			set { _viewTime = value; }
		}
		private int _limitTimes;
		public int limitTimes
		{
			get { return _limitTimes; }
			set { _limitTimes = value; }
		}
		private int _showTimes;
		public int showTimes
		{
			get { return _showTimes; }
			set { _showTimes = value; }
		}
		/// <summary>
		/// String fields start as an empty string rather than null, and that is the value ReadFrom
		/// hands back when the tag is missing.
		/// </summary>
		private string _alertBizKey = "";
		public string alertBizKey
		{
			get { return _alertBizKey; }
			set { _alertBizKey = value; }
		}
		private string _traceId = "";
		public string traceId
		{
			get { return _traceId; }
			set { _traceId = value; }
		}
		public List<string> alertBizKeyList { get; set; }
		private string _entranceIcon = "";
		public string entranceIcon
		{
			get { return _entranceIcon; }
			set { _entranceIcon = value; }
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(response, 0);	
			_os.Write(gameCardDetailList, 1);	
			_os.Write(showPage, 2);	
			_os.Write(viewTime, 3);	
			_os.Write(limitTimes, 4);	
			_os.Write(showTimes, 5);	
			_os.Write(alertBizKey, 6);	
			// Tag 7 is not used: traceId goes to 8 after alertBizKey at 6, and ReadFrom expects
			// the same gap.
			_os.Write(traceId, 8);	
			_os.Write(alertBizKeyList, 9);	
			_os.Write(entranceIcon, 10);	
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			this.response = (GameCeterResponse) _is.Read(response, 0, false);
			this.gameCardDetailList = (List<GameCardDetail>) _is.Read(gameCardDetailList, 1, false);
			// Scalars are read through their backing field, whose present value is what the call
			// returns if tag 2 is absent.
			this.showPage = _is.Read(_showPage, 2, false);
			this.viewTime = _is.Read(_viewTime, 3, false);
			this.limitTimes = _is.Read(_limitTimes, 4, false);
			this.showTimes = _is.Read(_showTimes, 5, false);
			this.alertBizKey = _is.Read(_alertBizKey, 6, false);
			this.traceId = _is.Read(_traceId, 8, false);
			this.alertBizKeyList = (List<string>) _is.Read(alertBizKeyList, 9, false);
			this.entranceIcon = _is.Read(_entranceIcon, 10, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{ 
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.response, "response");
			_ds.Display(this.gameCardDetailList, "gameCardDetailList");
			_ds.Display(this.showPage, "showPage");
			_ds.Display(this.viewTime, "viewTime");
			_ds.Display(this.limitTimes, "limitTimes");
			_ds.Display(this.showTimes, "showTimes");
			_ds.Display(this.alertBizKey, "alertBizKey");
			_ds.Display(this.traceId, "traceId");
			_ds.Display(this.alertBizKeyList, "alertBizKeyList");
			_ds.Display(this.entranceIcon, "entranceIcon");
		}
	}
}
