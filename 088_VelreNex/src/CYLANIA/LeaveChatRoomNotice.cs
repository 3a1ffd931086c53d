/*
 * Notice that a user left a room, carrying lUid, an mpData map, a numeric iType and a message
 * string under tags 0 to 3. WriteTo and ReadFrom walk the tags in the same order, and Display
 * prints each field with its name. Compared with JoinChatRoomNotice, tags 0 and 1 are identical,
 * and iType and sMessage are added as tags 2 and 3.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
	public sealed class LeaveChatRoomNotice : JceStruct
	{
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

		public Dictionary<string, string> mpData { get; set; }

		public int iType
		{
			get
			{
				return this._iType;
			}
			set
			{
				this._iType = value;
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
			_os.Write(this.lUid, 0);
			_os.Write(this.mpData, 1);
			_os.Write(this.iType, 2);
			_os.Write(this.sMessage, 3, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.mpData = _is.Read(this.mpData, 1, false);
			this.iType = _is.Read(this.iType, 2, false);
			this.sMessage = _is.Read(this.sMessage, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.mpData, "mpData");
			jceDisplayer.Display(this.iType, "iType");
			jceDisplayer.Display(this.sMessage, "sMessage");
		}

		private long _lUid;

		private int _iType;

		private string _sMessage = "";
	}
}
