/*
 * Response body for a user's level query: a profile and four experience counters, each written
 * under its own fixed tag from 0 to 4. WriteTo, ReadFrom and Display visit the fields in the same
 * order. A new field needs the same new tag added in all three, and existing tags must not move.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class GetUserLevelInfoRsp : JceStruct
	{
		private long				_lCurrLevelExp		= 0L;
		private long				_lNextLevelExp		= 0L;
		private long				_lDailyIncExp		= 0L;
		private long				_lNext2LevelExp		= 0L;
		public UserProfile tUserProfile { get; set; }
		public long lCurrLevelExp
		{
			get { return _lCurrLevelExp; }
			set { _lCurrLevelExp = value; }
		}
		public long lNextLevelExp
		{
			get { return _lNextLevelExp; }
			set { _lNextLevelExp = value; }
		}
		public long lDailyIncExp
		{
			get { return _lDailyIncExp; }
			set { _lDailyIncExp = value; }
		}
		public long lNext2LevelExp
		{
			get { return _lNext2LevelExp; }
			set { _lNext2LevelExp = value; }
		}
		public GetUserLevelInfoRsp() {
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tUserProfile, 0);
			_os.Write(lCurrLevelExp, 1);
			_os.Write(lNextLevelExp, 2);
			_os.Write(lDailyIncExp, 3);
			_os.Write(lNext2LevelExp, 4);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes the current value in and gets the decoded one back. False marks the
			// field as optional, so a tag missing from the stream leaves tUserProfile null and the
			// counters at 0.
			tUserProfile = (UserProfile) _is.Read(tUserProfile, 0, false);
			lCurrLevelExp = _is.Read(lCurrLevelExp, 1, false);
			lNextLevelExp = _is.Read(lNextLevelExp, 2, false);
			lDailyIncExp = _is.Read(lDailyIncExp, 3, false);
			lNext2LevelExp = _is.Read(lNext2LevelExp, 4, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os,_level);
			_ds.Display(tUserProfile, "tUserProfile");
			_ds.Display(lCurrLevelExp, "lCurrLevelExp");
			_ds.Display(lNextLevelExp, "lNextLevelExp");
			_ds.Display(lDailyIncExp, "lDailyIncExp");
			_ds.Display(lNext2LevelExp, "lNext2LevelExp");
		}
	}
}
