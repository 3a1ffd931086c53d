/*
 * Requests a change to a meeting session's context. It carries the caller identity and session id,
 * plus one string map of entries to add and one of entries to remove, serialised by JCE under tags
 * 0 to 3.
 */
using Wup.Jce;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace ZENTERIX
{
	public sealed class ModifyMeetingContextReq : JceStruct
	{
		public UserId tId
		{
			get;
			set;
		}
		public long lSessionId
		{
			get
			{
				return this._lSessionId;
			}
			set
			{
				this._lSessionId = value;
			}
		}
		/// <summary>
		/// Both maps are auto-properties without initializers, so each is null until set or read.
		/// </summary>
		public Dictionary<string, string> mpAddValue
		{
			get;
			set;
		}
		public Dictionary<string, string> mpDelValue
		{
			get;
			set;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(this.lSessionId, 1);
			_os.Write((IDictionary)this.mpAddValue, 2);
			_os.Write((IDictionary)this.mpDelValue, 3);
		}
		/// <summary>
		/// Each read is optional, so a missing tag keeps the value already held.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.lSessionId = _is.Read(this.lSessionId, 1, false);
			this.mpAddValue = (Dictionary<string, string>)_is.Read(this.mpAddValue, 2, false);
			this.mpDelValue = (Dictionary<string, string>)_is.Read(this.mpDelValue, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.lSessionId, "lSessionId");
			jceDisplayer.Display(this.mpAddValue, "mpAddValue");
			jceDisplayer.Display(this.mpDelValue, "mpDelValue");
		}
		private long _lSessionId = 0L;
	}
}
