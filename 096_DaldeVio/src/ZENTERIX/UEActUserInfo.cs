/*
 * Carries one user's profile and live-room details as a flat Jce struct of eighteen fields: ids,
 * avatar and nickname, live state, game, a second pair of long ids, description, source and screen
 * types, title, picture, fan count, a weight, an attendee count and a room id. WriteTo, ReadFrom
 * and Display each visit the fields in tag order from 0 to 17 with no gaps. Every field is a
 * number or a string that starts with a default value.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class UEActUserInfo : JceStruct
	{
		public UEActUserInfo()
		{
		}

		/// <summary>
		/// Long and int fields start at zero and strings start empty. ReadFrom keeps these values
		/// for any tag the input lacks, since each read is optional.
		/// </summary>
		private long _lUid = (long)0;
		public long lUid
		{
			get{ return _lUid; }
			set{ _lUid = value; }
		}

		/// <summary>
		/// lYYId sits at tag 1 beside lUid at tag 0; both are longs read back through long casts.
		/// </summary>
		private long _lYYId = (long)0;
		public long lYYId
		{
			get{ return _lYYId; }
			set{ _lYYId = value; }
		}

		private string _sAvatarUrl = "";
		public string sAvatarUrl
		{
			get{ return _sAvatarUrl; }
			set{ _sAvatarUrl = value; }
		}

		private string _sNickName = "";
		public string sNickName
		{
			get{ return _sNickName; }
			set{ _sNickName = value; }
		}

		private int _iLiveState = (int)0;
		public int iLiveState
		{
			get{ return _iLiveState; }
			set{ _iLiveState = value; }
		}

		private int _iGameID = (int)0;
		public int iGameID
		{
			get{ return _iGameID; }
			set{ _iGameID = value; }
		}

		private string _sGameName = "";
		public string sGameName
		{
			get{ return _sGameName; }
			set{ _sGameName = value; }
		}

		private long _lTid = (long)0;
		public long lTid
		{
			get{ return _lTid; }
			set{ _lTid = value; }
		}

		private long _lSubid = (long)0;
		public long lSubid
		{
			get{ return _lSubid; }
			set{ _lSubid = value; }
		}

		private string _sLiveDesc = "";
		public string sLiveDesc
		{
			get{ return _sLiveDesc; }
			set{ _sLiveDesc = value; }
		}

		private int _iSourceType = (int)0;
		public int iSourceType
		{
			get{ return _iSourceType; }
			set{ _iSourceType = value; }
		}

		private int _iScreenType = (int)0;
		public int iScreenType
		{
			get{ return _iScreenType; }
			set{ _iScreenType = value; }
		}

		private string _sLiveTittle = "";
		public string sLiveTittle
		{
			get{ return _sLiveTittle; }
			set{ _sLiveTittle = value; }
		}

		private string _sLivePic = "";
		public string sLivePic
		{
			get{ return _sLivePic; }
			set{ _sLivePic = value; }
		}

		private long _lFansNum = (long)0;
		public long lFansNum
		{
			get{ return _lFansNum; }
			set{ _lFansNum = value; }
		}

		private long _weight = (long)0;
		public long weight
		{
			get{ return _weight; }
			set{ _weight = value; }
		}

		/// <summary>
		/// Declared as long, and the long cast at tag 16 in ReadFrom depends on that type, so
		/// changing it to int means changing that cast too.
		/// </summary>
		private long _iAttendeeCount = (long)0;
		public long iAttendeeCount
		{
			get{ return _iAttendeeCount; }
			set{ _iAttendeeCount = value; }
		}

		private int _iRoomId = (int)0;
		public int iRoomId
		{
			get{ return _iRoomId; }
			set{ _iRoomId = value; }
		}

		/// <summary>
		/// Tags are fixed numbers, not positions. A new field needs the next free tag, 18, added
		/// here, in ReadFrom and in Display.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._lUid, 0);
			_os.Write(this._lYYId, 1);
			// Strings, unlike the numbers, are written with an extra true argument; keep that call
			// form when adding string fields.
			_os.Write(this._sAvatarUrl, 2, true);
			_os.Write(this._sNickName, 3, true);
			_os.Write(this._iLiveState, 4);
			_os.Write(this._iGameID, 5);
			_os.Write(this._sGameName, 6, true);
			_os.Write(this._lTid, 7);
			_os.Write(this._lSubid, 8);
			_os.Write(this._sLiveDesc, 9, true);
			_os.Write(this._iSourceType, 10);
			_os.Write(this._iScreenType, 11);
			_os.Write(this._sLiveTittle, 12, true);
			_os.Write(this._sLivePic, 13, true);
			_os.Write(this._lFansNum, 14);
			_os.Write(this._weight, 15);
			_os.Write(this._iAttendeeCount, 16);
			_os.Write(this._iRoomId, 17);
		}

		/// <summary>
		/// Each read casts the returned object back to the field's type. The cast must match the
		/// declared type of the field at that tag, or the unboxing fails at run time.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this._lUid = (long)_is.Read(this._lUid, 0, false);
			this._lYYId = (long)_is.Read(this._lYYId, 1, false);
			this._sAvatarUrl = (string)_is.Read(this._sAvatarUrl, 2, false);
			this._sNickName = (string)_is.Read(this._sNickName, 3, false);
			this._iLiveState = (int)_is.Read(this._iLiveState, 4, false);
			this._iGameID = (int)_is.Read(this._iGameID, 5, false);
			this._sGameName = (string)_is.Read(this._sGameName, 6, false);
			this._lTid = (long)_is.Read(this._lTid, 7, false);
			this._lSubid = (long)_is.Read(this._lSubid, 8, false);
			this._sLiveDesc = (string)_is.Read(this._sLiveDesc, 9, false);
			this._iSourceType = (int)_is.Read(this._iSourceType, 10, false);
			this._iScreenType = (int)_is.Read(this._iScreenType, 11, false);
			this._sLiveTittle = (string)_is.Read(this._sLiveTittle, 12, false);
			this._sLivePic = (string)_is.Read(this._sLivePic, 13, false);
			this._lFansNum = (long)_is.Read(this._lFansNum, 14, false);
			this._weight = (long)_is.Read(this._weight, 15, false);
			this._iAttendeeCount = (long)_is.Read(this._iAttendeeCount, 16, false);
			this._iRoomId = (int)_is.Read(this._iRoomId, 17, false);
		}

		/// <summary>
		/// Labels are the public property names, while the values come from the backing fields.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._lUid, "lUid");
			_ds.Display(this._lYYId, "lYYId");
			_ds.Display(this._sAvatarUrl, "sAvatarUrl");
			_ds.Display(this._sNickName, "sNickName");
			_ds.Display(this._iLiveState, "iLiveState");
			_ds.Display(this._iGameID, "iGameID");
			_ds.Display(this._sGameName, "sGameName");
			_ds.Display(this._lTid, "lTid");
			_ds.Display(this._lSubid, "lSubid");
			_ds.Display(this._sLiveDesc, "sLiveDesc");
			_ds.Display(this._iSourceType, "iSourceType");
			_ds.Display(this._iScreenType, "iScreenType");
			_ds.Display(this._sLiveTittle, "sLiveTittle");
			_ds.Display(this._sLivePic, "sLivePic");
			_ds.Display(this._lFansNum, "lFansNum");
			_ds.Display(this._weight, "weight");
			_ds.Display(this._iAttendeeCount, "iAttendeeCount");
			_ds.Display(this._iRoomId, "iRoomId");
		}

	}

}
