/*
 * Carries a request that applies an action to a meeting session, serialised with JCE. The caller
 * identity, session id, action code, target uid, a string-to-string context map, a position and a
 * message are written under tags 0 to 6 in that order. ReadFrom must use the same tag for each
 * field, or values land in the wrong property. Display prints the same fields in the same order.
 */
using Wup.Jce;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace ZENTERIX
{
	public sealed class MeetingActionReq : JceStruct
	{
		/// <summary>
		/// Like mpContext, this auto-property has no initializer, so it is null until a caller sets
		/// it or ReadFrom assigns it.
		/// </summary>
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
		public int iAction
		{
			get
			{
				return this._iAction;
			}
			set
			{
				this._iAction = value;
			}
		}
		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
			}
		}
		public Dictionary<string, string> mpContext
		{
			get;
			set;
		}
		public int iPos
		{
			get
			{
				return this._iPos;
			}
			set
			{
				this._iPos = value;
			}
		}
		public string sMessage
		{
			get
			{
				return this._sMessage;
			}
			set
			{
				this._sMessage = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(this.lSessionId, 1);
			_os.Write(this.iAction, 2);
			_os.Write(this.lUid, 3);
			_os.Write((IDictionary)this.mpContext, 4);
			_os.Write(this.iPos, 5);
			_os.Write(this.sMessage, 6, false);
		}
		/// <summary>
		/// Each read is marked not required, so a field whose tag is absent from the input keeps
		/// its current value.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.lSessionId = _is.Read(this.lSessionId, 1, false);
			this.iAction = _is.Read(this.iAction, 2, false);
			this.lUid = _is.Read(this.lUid, 3, false);
			this.mpContext = (Dictionary<string, string>)_is.Read(this.mpContext, 4, false);
			this.iPos = _is.Read(this.iPos, 5, false);
			this.sMessage = _is.Read(this.sMessage, 6, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.lSessionId, "lSessionId");
			jceDisplayer.Display(this.iAction, "iAction");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.mpContext, "mpContext");
			jceDisplayer.Display(this.iPos, "iPos");
			jceDisplayer.Display(this.sMessage, "sMessage");
		}
		private long _lSessionId = 0L;
		private int _iAction = 0;
		private long _lUid = 0L;
		private int _iPos = 0;
		private string _sMessage = "";
	}
}
