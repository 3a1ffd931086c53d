/*
 * Holds an activity record of a type code, a key string, an id and a dateline under tags 0 to 3.
 * WriteTo and ReadFrom use the same tag order, and Display prints the four fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ActivityEx : JceStruct
	{
		private int _iType=default(int);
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
		private string _sKey="";
		public string sKey
		{
			get
			{
				return this._sKey;
			}
			set
			{
				this._sKey = value;
			}
		}
		private long _lAid=default(long);
		public long lAid
		{
			get
			{
				return this._lAid;
			}
			set
			{
				this._lAid = value;
			}
		}
		/// <summary>
		/// Declared as int, so it is written and read as a 32-bit value under tag 3, unlike the
		/// long id at tag 2.
		/// </summary>
		private int _iDateline=default(int);
		public int iDateline
		{
			get
			{
				return this._iDateline;
			}
			set
			{
				this._iDateline = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			_os.Write(this.sKey, 1, false);
			_os.Write(this.lAid, 2);
			_os.Write(this.iDateline, 3);
		}

		/// <summary>
		/// Each read falls back to the current value, so a partial stream leaves missing fields at
		/// zero or the empty string on a new object.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iType = _is.Read(this.iType, 0, false);
			this.sKey = _is.Read(this.sKey, 1, false);
			this.lAid = _is.Read(this.lAid, 2, false);
			this.iDateline = _is.Read(this.iDateline, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iType, "iType");
			jceDisplayer.Display(this.sKey, "sKey");
			jceDisplayer.Display(this.lAid, "lAid");
			jceDisplayer.Display(this.iDateline, "iDateline");
		}
	}
}
