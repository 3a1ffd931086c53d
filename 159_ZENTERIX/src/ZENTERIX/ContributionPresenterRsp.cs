/*
 * Returns one scored entry as a Jce struct: a long id on tag 0, a long score on tag 1 and an int
 * level on tag 2, all starting at zero.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ContributionPresenterRsp : JceStruct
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
		public long lScore
		{
			get
			{
				return this._lScore;
			}
			set
			{
				this._lScore = value;
			}
		}
		public int iNobleLevel
		{
			get
			{
				return this._iNobleLevel;
			}
			set
			{
				this._iNobleLevel = value;
			}
		}
		/// <summary>
		/// Tags 0, 1 and 2 must stay matched with ReadFrom. Both lUid and lScore are longs, so
		/// swapping their tags in one method alone would make each read pick up the other's value.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.lScore, 1);
			_os.Write(this.iNobleLevel, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.lScore = _is.Read(this.lScore, 1, false);
			this.iNobleLevel = _is.Read(this.iNobleLevel, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.lScore, "lScore");
			jceDisplayer.Display(this.iNobleLevel, "iNobleLevel");
		}
		private long _lUid = (long)0;
		private long _lScore = (long)0;
		private int _iNobleLevel = 0;
	}
}
