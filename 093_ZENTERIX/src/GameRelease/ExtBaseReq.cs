/*
 * Carries request context as a Jce struct of twelve fields on tags 0 to 11: numbers as long or
 * int, plus string fields such as oaid, mid, customInfo, authInfo and dlUrl. WriteTo, ReadFrom and
 * Display all walk the fields in tag order. Every read is optional, so absent tags keep the
 * current values.
 */
namespace GameRelease
{
	using System.Text;
	using Wup.Jce;

	public sealed class ExtBaseReq : JceStruct
	{
		/// <summary>
		/// gameId is a long here, while GameCancelReserveReq carries gameId as an int.
		/// </summary>
		private long _gameId = 0L;
		public long gameId
		{
			get { return _gameId; }
			set { _gameId = value; }
		}

		private int _gameType = 0;
		public int gameType
		{
			get { return _gameType; }
			set { _gameType = value; }
		}

		private string _oaid = "";
		public string oaid
		{
			get { return _oaid; }
			set { _oaid = value; }
		}

		private string _mid = "";
		public string mid
		{
			get { return _mid; }
			set { _mid = value; }
		}

		private string _customInfo = "";
		public string customInfo
		{
			get { return _customInfo; }
			set { _customInfo = value; }
		}

		private string _authInfo = "";
		public string authInfo
		{
			get { return _authInfo; }
			set { _authInfo = value; }
		}

		/// <summary>
		/// reqTime is a 64-bit value written at tag 6; this struct does not fix its unit.
		/// </summary>
		private long _reqTime = 0L;
		public long reqTime
		{
			get { return _reqTime; }
			set { _reqTime = value; }
		}

		private long _anchorId = 0L;
		public long anchorId
		{
			get { return _anchorId; }
			set { _anchorId = value; }
		}

		private string _dlUrl = "";
		public string dlUrl
		{
			get { return _dlUrl; }
			set { _dlUrl = value; }
		}

		private int _dlFlag = 0;
		public int dlFlag
		{
			get { return _dlFlag; }
			set { _dlFlag = value; }
		}

		private int _tagType = 0;
		public int tagType
		{
			get { return _tagType; }
			set { _tagType = value; }
		}

		private long _tagId = 0L;
		public long tagId
		{
			get { return _tagId; }
			set { _tagId = value; }
		}

		/// <summary>
		/// Tags follow declaration order with no gaps, so a new field appended at tag 12 would
		/// leave all existing tags unchanged.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(gameId, 0);
			_os.Write(gameType, 1);
			_os.Write(oaid, 2, true);
        
			_os.Write(mid, 3, true);
        
			_os.Write(customInfo, 4, true);
        
			_os.Write(authInfo, 5, true);
        
			_os.Write(reqTime, 6);
			_os.Write(anchorId, 7);
			_os.Write(dlUrl, 8, true);
        
			// dlFlag, tagType and tagId are written as plain numbers, and the struct puts no range
			// on them.
			_os.Write(dlFlag, 9);
			_os.Write(tagType, 10);
			_os.Write(tagId, 11);
		}

		/// <summary>
		/// Each read uses the current property value as the fallback, so a reused instance keeps
		/// stale values for any tags that a new message omits.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			gameId = _is.Read(gameId, 0, false);
			gameType = _is.Read(gameType, 1, false);
			oaid = _is.Read(oaid, 2, false);
			mid = _is.Read(mid, 3, false);
			customInfo = _is.Read(customInfo, 4, false);
			authInfo = _is.Read(authInfo, 5, false);
			reqTime = _is.Read(reqTime, 6, false);
			anchorId = _is.Read(anchorId, 7, false);
			dlUrl = _is.Read(dlUrl, 8, false);
			dlFlag = _is.Read(dlFlag, 9, false);
			tagType = _is.Read(tagType, 10, false);
			tagId = _is.Read(tagId, 11, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(gameId, "gameId");
			_ds.Display(gameType, "gameType");
			_ds.Display(oaid, "oaid");
			_ds.Display(mid, "mid");
			_ds.Display(customInfo, "customInfo");
			_ds.Display(authInfo, "authInfo");
			_ds.Display(reqTime, "reqTime");
			_ds.Display(anchorId, "anchorId");
			_ds.Display(dlUrl, "dlUrl");
			_ds.Display(dlFlag, "dlFlag");
			_ds.Display(tagType, "tagType");
			_ds.Display(tagId, "tagId");

		}
	}
}
