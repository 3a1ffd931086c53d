/*
 * Carries a user's two long ids and nick under Jce tags 0, 1 and 2, with WriteTo, ReadFrom and
 * Display all following that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class TUserInfo : JceStruct
	{
		public TUserInfo()
		{
		}

		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				_lUid = value;
			}
		}

		public long lYY
		{
			get
			{
				return _lYY;
			}
			set
			{
				_lYY = value;
			}
		}

		public string sNick
		{
			get
			{
				return _sNick;
			}
			set
			{
				_sNick = value;
			}
		}

		/// <summary>
		/// Only the nick write at tag 2 takes the extra true argument; the two long ids use the
		/// two-argument form.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(lYY, 1);
			_os.Write(sNick, 2, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, false);
			lYY = _is.Read(lYY, 1, false);
			sNick = _is.Read(sNick, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(lUid, "lUid");
			_ds.Display(lYY, "lYY");
			_ds.Display(sNick, "sNick");
		}

		private long _lUid = 0L;
		private long _lYY = 0L;
		private string _sNick = "";
	}
}
