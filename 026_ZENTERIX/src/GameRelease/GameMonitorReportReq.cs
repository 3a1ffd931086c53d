/*
 * Carries a monitoring report in JCE form on consecutive tags 0 to 11. The fields are a nested
 * ZENTERIX.UserId, the longs time and anchorUid, the ints gameId, bizType, eventId, status and
 * liveGid, and the strings traceId, msg, platform and version. WriteTo and ReadFrom walk the tags
 * in the same ascending order, reading each as optional, and Display prints each field under its
 * name.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease 
{
	public sealed class GameMonitorReportReq : JceStruct
	{
		// 用户ID
		public ZENTERIX.UserId userId { get; set; }
		// 时间
		private long _time;
		/// <summary>
		/// time is stored and sent as a 64-bit value, as is anchorUid at tag 10.
		/// </summary>
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private string _traceId = "";
		public string traceId
		{
			get { return _traceId; }
			set { _traceId = value; }
		}
		// 游戏id
		private int _gameId;
		public int gameId
		{
			get { return _gameId; }
			set { _gameId = value; }
		}
		// 业务面
		private int _bizType;
		public int bizType
		{
			get { return _bizType; }
			set { _bizType = value; }
		}
		private int _eventId;
		public int eventId
		{
			get { return _eventId; }
			set { _eventId = value; }
		}
		// 状态
		private int _status;
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		// 内容
		private string _msg = "";
		public string msg
		{
			get { return _msg; }
			set { _msg = value; }
		}
		// 平台
		private string _platform = "";
		public string platform
		{
			get { return _platform; }
			set { _platform = value; }
		}
		// 客户端版本号
		private string _version = "";
		public string version
		{
			get { return _version; }
			set { _version = value; }
		}
		/// <summary>
		/// anchorUid is a long while liveGid is an int, so each goes through its own overload of
		/// Write and Read.
		/// </summary>
		private long _anchorUid;
		public long anchorUid
		{
			get { return _anchorUid; }
			set { _anchorUid = value; }
		}
		private int _liveGid;
		public int liveGid
		{
			get { return _liveGid; }
			set { _liveGid = value; }
		}
		/// <summary>
		/// Tags are consecutive from 0 to 11 with no gaps. ReadFrom must keep the same number and
		/// order for each field.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(userId, 0);	
			_os.Write(time, 1);	
			_os.Write(traceId, 2);	
			_os.Write(gameId, 3);	
			_os.Write(bizType, 4);	
			_os.Write(eventId, 5);	
			_os.Write(status, 6);	
			_os.Write(msg, 7);	
			_os.Write(platform, 8);	
			_os.Write(version, 9);	
			_os.Write(anchorUid, 10);	
			_os.Write(liveGid, 11);	
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			// userId is the only nested struct. Its read result is cast to ZENTERIX.UserId, with
			// the current property passed in as the value to return when tag 0 is missing.
			this.userId = (ZENTERIX.UserId) _is.Read(userId, 0, false);
			this.time = _is.Read(_time, 1, false);
			this.traceId = _is.Read(_traceId, 2, false);
			this.gameId = _is.Read(_gameId, 3, false);
			this.bizType = _is.Read(_bizType, 4, false);
			this.eventId = _is.Read(_eventId, 5, false);
			this.status = _is.Read(_status, 6, false);
			this.msg = _is.Read(_msg, 7, false);
			this.platform = _is.Read(_platform, 8, false);
			this.version = _is.Read(_version, 9, false);
			this.anchorUid = _is.Read(_anchorUid, 10, false);
			this.liveGid = _is.Read(_liveGid, 11, false);
		}

		/// <summary>
		/// Display prints every field in tag order and leaves the streams untouched.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{ 
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.userId, "userId");
			_ds.Display(this.time, "time");
			_ds.Display(this.traceId, "traceId");
			_ds.Display(this.gameId, "gameId");
			_ds.Display(this.bizType, "bizType");
			_ds.Display(this.eventId, "eventId");
			_ds.Display(this.status, "status");
			_ds.Display(this.msg, "msg");
			_ds.Display(this.platform, "platform");
			_ds.Display(this.version, "version");
			_ds.Display(this.anchorUid, "anchorUid");
			_ds.Display(this.liveGid, "liveGid");
		}
	}
}
