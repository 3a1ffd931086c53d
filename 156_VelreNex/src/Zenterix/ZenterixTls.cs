/*
 * Defines serializable structs for a voice mute message and for a user recommendation list request
 * and response. Each struct's WriteTo emits its fields with fixed numeric tags, ReadFrom reads the
 * same tags back, and Display prints every field by name. Every read is made non-required and
 * passes the field's current value, so a field absent from the stream is given that current value
 * back. The tag numbers form the wire format and must stay in step with whatever produces or
 * consumes these bytes.
 */
namespace ZENTERIX
{
	using System.Text;
	using System.Collections.Generic;
	using Wup.Jce;

	#region Json
	/// <summary>
	/// Holds one string field, at tag 0.
	/// </summary>
	public sealed class VoiceMuteJsonInfo : Wup.Jce.JceStruct
	{
		/// <summary>
		/// String fields start as an empty string rather than null.
		/// </summary>
		private string _sMuteInfo = "";
		public string sMuteInfo
		{
			get { return _sMuteInfo; }
			set { _sMuteInfo = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(sMuteInfo, 0, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// The current value is passed as the default for the read.
			sMuteInfo = _is.Read(sMuteInfo, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(sMuteInfo, "sMuteInfo");
		}
	}
	#endregion

	#region UserRecList
	/// <summary>
	/// Describes one recommended entry with fourteen fields at tags 0 to 13. It includes content
	/// and view types, texts, image URLs, a trace id, an id, a nickname, and three lists.
	/// </summary>
	public sealed class UserRecItem : Wup.Jce.JceStruct
	{
		private int _iContentType = 0;
		private string _sAction = "";
		private string _sCoverUrl = "";
		private string _sTitle = "";
		private string _sSubTitle = "";
		/// <summary>
		/// List properties have no initializer, so they stay null until assigned or read.
		/// </summary>
		public List<CornerMark> vCornerMarks { get; set; }
		private int _iViewType = 0;
		private string _sAvatar = "";
		private string _sPreviewUrl = "";
		private string _sTraceId = "";
		public List<FilterTag> vTags { get; set; }
		private string _sId = "";
		public List<FilterTag> vInterestTags { get; set; }
		private string _sNickName = "";
		public int iContentType
		{
			get { return _iContentType; }
			set { _iContentType = value; }
		}
		public string sAction
		{
			get { return _sAction; }
			set { _sAction = value; }
		}
		public string sCoverUrl
		{
			get { return _sCoverUrl; }
			set { _sCoverUrl = value; }
		}
		public string sTitle
		{
			get { return _sTitle; }
			set { _sTitle = value; }
		}
		public string sSubTitle
		{
			get { return _sSubTitle; }
			set { _sSubTitle = value; }
		}
		public int iViewType
		{
			get { return _iViewType; }
			set { _iViewType = value; }
		}
		public string sAvatar
		{
			get { return _sAvatar; }
			set { _sAvatar = value; }
		}
		public string sPreviewUrl
		{
			get { return _sPreviewUrl; }
			set { _sPreviewUrl = value; }
		}
		public string sTraceId
		{
			get { return _sTraceId; }
			set { _sTraceId = value; }
		}
		public string sId
		{
			get { return _sId; }
			set { _sId = value; }
		}
		public string sNickName
		{
			get { return _sNickName; }
			set { _sNickName = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// Tag numbers here must match those in ReadFrom. Renumbering or reusing a tag changes
			// the meaning of data already exchanged.
			_os.Write(iContentType, 0);
			_os.Write(sAction, 1, false);
			_os.Write(sCoverUrl, 2, false);
			_os.Write(sTitle, 3, false);
			_os.Write(sSubTitle, 4, false);
			// Casting the list to object selects the general object overload of Write.
			_os.Write((object)vCornerMarks, 5);
			_os.Write(iViewType, 6);
			_os.Write(sAvatar, 7, false);
			_os.Write(sPreviewUrl, 8, false);
			_os.Write(sTraceId, 9, false);
			_os.Write((object)vTags, 10);
			_os.Write(sId, 11, false);
			_os.Write((object)vInterestTags, 12);
			_os.Write(sNickName, 13, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iContentType = _is.Read(iContentType, 0, false);
			sAction = _is.Read(sAction, 1, false);
			sCoverUrl = _is.Read(sCoverUrl, 2, false);
			sTitle = _is.Read(sTitle, 3, false);
			sSubTitle = _is.Read(sSubTitle, 4, false);
			// Read returns object, so list results are cast back to their declared list type.
			vCornerMarks = (List<CornerMark>)_is.Read(vCornerMarks, 5, false);
			iViewType = _is.Read(iViewType, 6, false);
			sAvatar = _is.Read(sAvatar, 7, false);
			sPreviewUrl = _is.Read(sPreviewUrl, 8, false);
			sTraceId = _is.Read(sTraceId, 9, false);
			vTags = (List<FilterTag>)_is.Read(vTags, 10, false);
			sId = _is.Read(sId, 11, false);
			vInterestTags = (List<FilterTag>)_is.Read(vInterestTags, 12, false);
			sNickName = _is.Read(sNickName, 13, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iContentType, "iContentType");
			_ds.Display(sAction, "sAction");
			_ds.Display(sCoverUrl, "sCoverUrl");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sSubTitle, "sSubTitle");
			_ds.Display(vCornerMarks, "vCornerMarks");
			_ds.Display(iViewType, "iViewType");
			_ds.Display(sAvatar, "sAvatar");
			_ds.Display(sPreviewUrl, "sPreviewUrl");
			_ds.Display(sTraceId, "sTraceId");
			_ds.Display(vTags, "vTags");
			_ds.Display(sId, "sId");
			_ds.Display(vInterestTags, "vInterestTags");
			_ds.Display(sNickName, "sNickName");
		}
	}
	/// <summary>
	/// Request for a recommendation list. It carries a user id, an opaque byte context, content
	/// type, game id, location, and a filter tag id, at tags 0 to 5.
	/// </summary>
	public sealed class UserRecListReq : Wup.Jce.JceStruct
	{
		private int _iContentType = 0;
		private int _iGameId = 0;
		private string _sFilterTagId = "";
		public UserId tId { get; set; }
		public List<byte> vContext { get; set; }
		public int iContentType
		{
			get { return _iContentType; }
			set { _iContentType = value; }
		}
		public int iGameId
		{
			get { return _iGameId; }
			set { _iGameId = value; }
		}
		public LocationPos tLocation { get; set; }
		public string sFilterTagId
		{
			get { return _sFilterTagId; }
			set { _sFilterTagId = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// The casts choose the struct overload for tId and tLocation, which have no
			// initializer and start null.
			_os.Write((Wup.Jce.JceStruct)tId, 0);
			_os.Write(vContext, 1);
			_os.Write(iContentType, 2);
			_os.Write(iGameId, 3);
			_os.Write((Wup.Jce.JceStruct)tLocation, 4);
			_os.Write(sFilterTagId, 5, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			vContext = (List<byte>)_is.Read(vContext, 1, false);
			iContentType = _is.Read(iContentType, 2, false);
			iGameId = _is.Read(iGameId, 3, false);
			// The location is read at tag 4, matching where WriteTo places it.
			tLocation = (LocationPos)_is.Read(tLocation, 4, false);
			sFilterTagId = _is.Read(sFilterTagId, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(vContext, "vContext");
			_ds.Display(iContentType, "iContentType");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(tLocation, "tLocation");
			_ds.Display(sFilterTagId, "sFilterTagId");
		}
	}
	/// <summary>
	/// Response for a recommendation list. It holds the byte context, items, a reset flag, child
	/// filter tags, banners, view type, active events, recommended games, announcements, and a
	/// has-more flag, at tags 0 to 9.
	/// </summary>
	public sealed class UserRecListRsp : Wup.Jce.JceStruct
	{
		/// <summary>
		/// The integer fields default to 0 when unset or absent from the stream.
		/// </summary>
		private int _iReset = 0;
		private int _iViewType = 0;
		private int _iHasMore = 0;
		public List<byte> vContext { get; set; }
		public List<UserRecItem> vItems { get; set; }
		public int iReset
		{
			get { return _iReset; }
			set { _iReset = value; }
		}
		public List<FilterTag> vChildFilterTags { get; set; }
		public List<BannerItem> vBanners { get; set; }
		public int iViewType
		{
			get { return _iViewType; }
			set { _iViewType = value; }
		}
		public List<ActiveEventInfo> vActiveEventInfo { get; set; }
		public List<LiveListRecGameItem> vRecGame { get; set; }
		public List<MAnnouncement> vAnnouncements { get; set; }
		public int iHasMore
		{
			get { return _iHasMore; }
			set { _iHasMore = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// Tags belong to each struct separately, so vContext sits at tag 0 here but at tag 1
			// in the request.
			_os.Write(vContext, 0);
			_os.Write((object)vItems, 1);
			_os.Write(iReset, 2);
			_os.Write((object)vChildFilterTags, 3);
			_os.Write((object)vBanners, 4);
			_os.Write(iViewType, 5);
			_os.Write((object)vActiveEventInfo, 6);
			_os.Write((object)vRecGame, 7);
			_os.Write((object)vAnnouncements, 8);
			_os.Write(iHasMore, 9);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Fields are read in the same tag order as WriteTo writes them.
			vContext = (List<byte>)_is.Read(vContext, 0, false);
			vItems = (List<UserRecItem>)_is.Read(vItems, 1, false);
			iReset = _is.Read(iReset, 2, false);
			vChildFilterTags = (List<FilterTag>)_is.Read(vChildFilterTags, 3, false);
			vBanners = (List<BannerItem>)_is.Read(vBanners, 4, false);
			iViewType = _is.Read(iViewType, 5, false);
			vActiveEventInfo = (List<ActiveEventInfo>)_is.Read(vActiveEventInfo, 6, false);
			vRecGame = (List<LiveListRecGameItem>)_is.Read(vRecGame, 7, false);
			vAnnouncements = (List<MAnnouncement>)_is.Read(vAnnouncements, 8, false);
			iHasMore = _is.Read(iHasMore, 9, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			// Writes every field under its name, in tag order, at the given nesting level.
			JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(vContext, "vContext");
			_ds.Display(vItems, "vItems");
			_ds.Display(iReset, "iReset");
			_ds.Display(vChildFilterTags, "vChildFilterTags");
			_ds.Display(vBanners, "vBanners");
			_ds.Display(iViewType, "iViewType");
			_ds.Display(vActiveEventInfo, "vActiveEventInfo");
			_ds.Display(vRecGame, "vRecGame");
			_ds.Display(vAnnouncements, "vAnnouncements");
			_ds.Display(iHasMore, "iHasMore");
		}
	}
	#endregion
}
