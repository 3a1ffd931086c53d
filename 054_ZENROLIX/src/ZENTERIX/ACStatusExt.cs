/*
 * Packs one status record of two longs, two strings, two ints and a byte list, each under its own
 * tag from 0 to 6. WriteTo and ReadFrom walk the tags in the same order. ReadFrom hands each
 * current value in as the fallback, so absent tags keep what the object already holds. Display
 * prints all seven fields under their names.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACStatusExt : JceStruct
	{
		private long _lTime=default(long);
		public long lTime
		{
			get
			{
				return this._lTime;
			}
			set
			{
				this._lTime = value;
			}
		}
		private long _lUid=default(long);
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
		private string _sExt="";
		public string sExt
		{
			get
			{
				return this._sExt;
			}
			set
			{
				this._sExt = value;
			}
		}
		private int _iStatus=default(int);
		public int iStatus
		{
			get
			{
				return this._iStatus;
			}
			set
			{
				this._iStatus = value;
			}
		}
		private string _sReason="";
		public string sReason
		{
			get
			{
				return this._sReason;
			}
			set
			{
				this._sReason = value;
			}
		}
		private int _iExtType=default(int);
		public int iExtType
		{
			get
			{
				return this._iExtType;
			}
			set
			{
				this._iExtType = value;
			}
		}
		/// <summary>
		/// The only field here without a default value: it is null until assigned or filled by
		/// ReadFrom.
		/// </summary>
		public List<byte> data { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lTime, 0);
			_os.Write(this.lUid, 1);
			_os.Write(this.sExt, 2, false);
			_os.Write(this.iStatus, 3);
			_os.Write(this.sReason, 4, false);
			_os.Write(this.iExtType, 5);
			// Tag 6 here and in ReadFrom must agree, or the bytes land in the wrong field on the
			// other side.
			_os.Write(this.data, 6);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.lTime = _is.Read(this.lTime, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.sExt = _is.Read(this.sExt, 2, false);
			this.iStatus = _is.Read(this.iStatus, 3, false);
			this.sReason = _is.Read(this.sReason, 4, false);
			this.iExtType = _is.Read(this.iExtType, 5, false);
			// With no tag 6 in the stream, data keeps its current value, which is null on a new
			// object.
			this.data = (List<byte>)_is.Read<List<byte>>(this.data, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lTime, "lTime");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sExt, "sExt");
			jceDisplayer.Display(this.iStatus, "iStatus");
			jceDisplayer.Display(this.sReason, "sReason");
			jceDisplayer.Display(this.iExtType, "iExtType");
			jceDisplayer.Display<byte>(this.data, "data");
		}
	}
}
