/*
 * Notice that a user joined a room, pairing a numeric lUid under tag 0 with a string map mpData
 * under tag 1. WriteTo and ReadFrom use the same tags, and Display prints both. mpData has no
 * initializer, so it is null until assigned or read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
	public sealed class JoinChatRoomNotice : JceStruct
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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.mpData, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.mpData = _is.Read(this.mpData, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.mpData, "mpData");
		}

		private long _lUid;
	}
}
