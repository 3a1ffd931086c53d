/*
 * Holds a prize-claim request and maps each property to a fixed numeric tag, 0 through 7, in the
 * same order in WriteTo, ReadFrom and Display. A caller fills the properties and WriteTo
 * serializes them in tag order. ReadFrom rebuilds them from a stream by the same tags. String and
 * number fields start empty or zero, while userId and the two dictionaries start null until they
 * are set or read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ActTask
{
	public sealed class ReceivePrizeReq : JceStruct
	{
		private int _actId = 0;
		private int _taskId = 0;
		private string _ip = "";
		private string _source = "";
		private long _profileUid = 0;
		public ReceivePrizeReq()
		{
		}
		public ZENTERIX.UserId userId
		{
			get;
			set;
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
		public string ip
		{
			get {return _ip;}
			set {this._ip = value;}
		}
		public Dictionary<string, string> clientEnv
		{
			get;
			set;
		}
		public string source
		{
			get {return _source;}
			set {this._source = value;}
		}
		public long profileUid
		{
			get {return _profileUid;}
			set {this._profileUid = value;}
		}
		public Dictionary<string, string> extendParam
		{
			get;
			set;
		}
		/// <summary>
		/// The tag numbers here form the wire layout, so changing or reusing one breaks agreement
		/// with ReadFrom and with any peer reading the data.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(userId, 0);
			_os.Write(actId, 1);
			_os.Write(taskId, 2);
			_os.Write(ip, 3, true);
			_os.Write(clientEnv, 4);
			_os.Write(source, 5, true);
			_os.Write(profileUid, 6);
			_os.Write(extendParam, 7);
		}
		/// <summary>
		/// Each read passes the current value and false, and the result replaces the property; the
		/// generic reads for userId and the dictionaries are cast back to their property types.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			userId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(userId, 0, false);
			actId = _is.Read(actId, 1, false);
			taskId = _is.Read(taskId, 2, false);
			ip = _is.Read(ip, 3, false);
			clientEnv = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(clientEnv, 4, false);
			source = _is.Read(source, 5, false);
			profileUid = _is.Read(profileUid, 6, false);
			extendParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(extendParam, 7, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(userId, "userId");
			_ds.Display(actId, "actId");
			_ds.Display(taskId, "taskId");
			_ds.Display(ip, "ip");
			_ds.Display(clientEnv, "clientEnv");
			_ds.Display(source, "source");
			_ds.Display(profileUid, "profileUid");
			_ds.Display(extendParam, "extendParam");
		}
	}
}//namespace ActTask
