/*
 * Defines message structs for a channel and video listing exchange, each serialized in the Jce
 * tagged binary format. Every struct writes its fields in WriteTo under fixed numeric tags, reads
 * them back in ReadFrom under the same tags, and prints them by name in Display. Requests pair a
 * VideoReqHeader with any query fields, and responses pair a VideoRespHeader with lists.
 * GetChannelListRsp nests ChannelSetItem, which nests ChannelItem, while the two video responses
 * carry VideoInfo entries. The tags, not the order in which fields are declared, define the wire
 * layout, so any tag change must be made on every peer that reads or writes these messages.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace IXRANIA
{
    /// <summary>
    /// Leaf entry of a channel set, holding two strings under tags 0 and 1.
    /// </summary>
    public sealed class ChannelItem : JceStruct
	{
		public string id {
			get {return _id;}
			set { _id = value;}
		}

		public string name {
			get {return _name;}
			set { _name = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The tags written here must match the tags in ReadFrom. If only one side changes, the
			// other side reads the wrong field or falls back to its default.
			_os.Write(id, 0, true);
			_os.Write(name, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Both reads are optional. When a tag is absent, Read returns the value passed in, so
			// a fresh instance keeps "" and a reused instance keeps its previous id and name.
			id = _is.Read(id, 0, false);
			name = _is.Read(name, 1, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			// JceDisplayer appends each field with its label to the builder at the given nesting
			// level, in the same order as the tags.
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(id, "id");
			_ds.Display(name, "name");
		}

		/// <summary>
		/// Initialized to empty strings, so id and name are non-null unless a caller assigns null.
		/// </summary>
		private string _id = "";
		private string _name = "";

	};
}


namespace IXRANIA
{
    /// <summary>
    /// Groups channels under an int set id (tag 0) and a title (tag 1), with the channel list at
    /// tag 2.
    /// </summary>
    public sealed class ChannelSetItem : JceStruct
	{
		public int setId {
			get {return _setId;}
			set { _setId = value;}
		}

		public string title {
			get {return _title;}
			set { _title = value;}
		}

		public List<IXRANIA.ChannelItem> channelItemList {
			get {return _channelItemList;}
			set { _channelItemList = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(setId, 0);
			_os.Write(title, 1, true);
			// Casting to object selects the general Write overload rather than a typed one, and
			// that overload writes the list as a Jce list.
			_os.Write((object)channelItemList, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			setId = _is.Read(setId, 0, false);
			title = _is.Read(title, 1, false);
			// The list field starts null. When tag 2 is absent the property keeps that null
			// instead of becoming an empty list, so callers must check it before iterating.
			channelItemList = (List<IXRANIA.ChannelItem>)_is.Read(channelItemList, 2, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(setId, "setId");
			_ds.Display(title, "title");
			_ds.Display(channelItemList, "channelItemList");
		}

		private int _setId = 0;
		private string _title = "";
		/// <summary>
		/// Has no initializer, so channelItemList is null on a new instance until it is assigned or
		/// read.
		/// </summary>
		private List<IXRANIA.ChannelItem> _channelItemList;

	};
}


namespace IXRANIA
{
    /// <summary>
    /// Request with a single field, the VideoReqHeader under tag 0.
    /// </summary>
    public sealed class GetChannelListReq : JceStruct
	{
		public IXRANIA.VideoReqHeader reqHeader {
			get {return _reqHeader;}
			set { _reqHeader = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The JceStruct cast picks the struct overload, which writes the header as a nested
			// struct inside tag 0.
			_os.Write((JceStruct)reqHeader, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The current header, null on a new instance, is passed as the value to keep when tag
			// 0 is absent. The result is cast back to VideoReqHeader.
			reqHeader = (IXRANIA.VideoReqHeader)_is.Read(reqHeader, 0, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(reqHeader, "reqHeader");
		}

		private IXRANIA.VideoReqHeader _reqHeader;
	};
}


namespace IXRANIA
{
    /// <summary>
    /// Response holding a header at tag 0 and a list of ChannelSetItem at tag 1. Each
    /// ChannelSetItem holds its own ChannelItem list, which gives a two-level set-then-channel
    /// structure.
    /// </summary>
    public sealed class GetChannelListRsp : JceStruct
	{
		public IXRANIA.VideoRespHeader respHeader {
			get {return _respHeader;}
			set { _respHeader = value;}
		}

		public List<IXRANIA.ChannelSetItem> list {
			get {return _list;}
			set { _list = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)respHeader, 0);
			_os.Write((object)list, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			respHeader = (IXRANIA.VideoRespHeader)_is.Read(respHeader, 0, false);
			// If tag 1 is missing, list keeps its prior value, which is null on a new instance.
			list = (List<IXRANIA.ChannelSetItem>)_is.Read(list, 1, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(respHeader, "respHeader");
			_ds.Display(list, "list");
		}

		private IXRANIA.VideoRespHeader _respHeader;
		private List<IXRANIA.ChannelSetItem> _list;
	};
}


namespace IXRANIA
{
    /// <summary>
    /// Request with a header, a set id, a channel id string and two paging ints, under tags 0 to 4
    /// in that order.
    /// </summary>
    public sealed class GetChannelVideoInfoReq : JceStruct
	{
		public IXRANIA.VideoReqHeader reqHeader {
			get {return _reqHeader;}
			set { _reqHeader = value;}
		}

		public int setId {
			get {return _setId;}
			set { _setId = value;}
		}

		public string channelId {
			get {return _channelId;}
			set { _channelId = value;}
		}

		public int pageIndex {
			get {return _pageIndex;}
			set { _pageIndex = value;}
		}

		public int pageSize {
			get {return _pageSize;}
			set { _pageSize = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)reqHeader, 0);
			_os.Write(setId, 1);
			_os.Write(channelId, 2, true);
			// No range check happens here, so zero or negative pageIndex and pageSize values go
			// onto the wire exactly as set.
			_os.Write(pageIndex, 3);
			_os.Write(pageSize, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			reqHeader = (IXRANIA.VideoReqHeader)_is.Read(reqHeader, 0, false);
			setId = _is.Read(setId, 1, false);
			channelId = _is.Read(channelId, 2, false);
			pageIndex = _is.Read(pageIndex, 3, false);
			pageSize = _is.Read(pageSize, 4, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(reqHeader, "reqHeader");
			_ds.Display(setId, "setId");
			_ds.Display(channelId, "channelId");
			_ds.Display(pageIndex, "pageIndex");
			_ds.Display(pageSize, "pageSize");
		}

		/// <summary>
		/// The fields are declared in a different order from their tags. This does no harm, because
		/// WriteTo, ReadFrom and Display address each value by its property and tag.
		/// </summary>
		private IXRANIA.VideoReqHeader _reqHeader;
		private string _channelId = "";
		private int _setId;
		private int _pageIndex;
		private int _pageSize;

	};
}


namespace IXRANIA
{
    /// <summary>
    /// Response with a header, a list of VideoInfo and a long total. The total travels separately
    /// and is not derived from the list length anywhere in this struct.
    /// </summary>
    public sealed class GetChannelVideoInfoRsp : JceStruct
	{
		public IXRANIA.VideoRespHeader respHeader {
			get {return _respHeader;}
			set { _respHeader = value;}
		}

		public List<IXRANIA.VideoInfo> videoInfoList {
			get {return _videoInfoList;}
			set { _videoInfoList = value;}
		}

		public long total {
			get {return _total;}
			set { _total = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)respHeader, 0);
			_os.Write((object)videoInfoList, 1);
			_os.Write(total, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			respHeader = (IXRANIA.VideoRespHeader)_is.Read(respHeader, 0, false);
			videoInfoList = (List<IXRANIA.VideoInfo>)_is.Read(videoInfoList, 1, false);
			// total keeps its current value (0 on a new instance) when tag 2 is absent, and
			// videoInfoList likewise stays null.
			total = _is.Read(total, 2, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(respHeader, "respHeader");
			_ds.Display(videoInfoList, "videoInfoList");
			_ds.Display(total, "total");
		}

		private IXRANIA.VideoRespHeader _respHeader;
		private List<IXRANIA.VideoInfo> _videoInfoList;
		private long _total = 0L;

	};
}


namespace IXRANIA
{
    /// <summary>
    /// Request with a header and one long vid under tag 1. vid has the same long type as
    /// VideoInfo.vid, so a value taken from a VideoInfo can be assigned here without conversion.
    /// </summary>
    public sealed class GetRelateCollectionReq : JceStruct
	{
		public IXRANIA.VideoReqHeader reqHeader {
			get {return _reqHeader;}
			set { _reqHeader = value;}
		}

		public long vid {
			get {return _vid;}
			set { _vid = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)reqHeader, 0);
			_os.Write(vid, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			reqHeader = (IXRANIA.VideoReqHeader)_is.Read(reqHeader, 0, false);
			vid = _is.Read(vid, 1, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(reqHeader, "reqHeader");
			_ds.Display(vid, "vid");
		}

		private IXRANIA.VideoReqHeader _reqHeader;
		private long _vid = 0L;

	};
}


namespace IXRANIA
{
    /// <summary>
    /// Uses the same tags 0 and 1, with the same types, as GetChannelVideoInfoRsp, but has no total
    /// at tag 2.
    /// </summary>
    public sealed class GetRelateCollectionRsp : JceStruct
	{
		public IXRANIA.VideoRespHeader respHeader {
			get {return _respHeader;}
			set { _respHeader = value;}
		}

		public List<IXRANIA.VideoInfo> videoInfoList {
			get {return _videoInfoList;}
			set { _videoInfoList = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)respHeader, 0);
			_os.Write((object)videoInfoList, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			respHeader = (IXRANIA.VideoRespHeader)_is.Read(respHeader, 0, false);
			videoInfoList = (List<IXRANIA.VideoInfo>)_is.Read(videoInfoList, 1, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(respHeader, "respHeader");
			_ds.Display(videoInfoList, "videoInfoList");
		}

		private IXRANIA.VideoRespHeader _respHeader;
		private List<IXRANIA.VideoInfo> _videoInfoList;
	};
}


namespace IXRANIA
{
    /// <summary>
    /// Image entry holding an int seq, an int width and height, and a url string under tags 0 to 3.
    /// Nothing here checks that width or height are positive.
    /// </summary>
    public sealed class PortraitCover : JceStruct
	{
		public int seq {
			get {return _seq;}
			set { _seq = value;}
		}

		public int width {
			get {return _width;}
			set { _width = value;}
		}

		public int height {
			get {return _height;}
			set { _height = value;}
		}

		public string url {
			get {return _url;}
			set { _url = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(seq, 0);
			_os.Write(width, 1);
			_os.Write(height, 2);
			_os.Write(url, 3, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			seq = _is.Read(seq, 0, false);
			width = _is.Read(width, 1, false);
			height = _is.Read(height, 2, false);
			url = _is.Read(url, 3, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(seq, "seq");
			_ds.Display(width, "width");
			_ds.Display(height, "height");
			_ds.Display(url, "url");
		}

		/// <summary>
		/// The ints start at 0 and url starts as an empty string. An instance read from a payload
		/// with none of these tags therefore reports seq 0, a 0 by 0 size and url "".
		/// </summary>
		private int _seq;
		private int _width;
		private int _height;
		private string _url = "";

	};
}


namespace IXRANIA
{
    /// <summary>
    /// The largest struct in the file, with 19 fields under tags 0 through 18. It mixes longs, ints
    /// and strings with a nested VideoUserInfo at tag 17.
    /// </summary>
    public sealed class VideoInfo : JceStruct
	{
		public long vid {
			get {return _vid;}
			set { _vid = value;}
		}

		public string videoTitle {
			get {return _videoTitle;}
			set { _videoTitle = value;}
		}

		public string brief {
			get {return _brief;}
			set { _brief = value;}
		}

		public int sourceClient {
			get {return _sourceClient;}
			set { _sourceClient = value;}
		}

		public string channelId {
			get {return _channelId;}
			set { _channelId = value;}
		}

		public string channelName {
			get {return _channelName;}
			set { _channelName = value;}
		}

		public long uploadStartTime {
			get {return _uploadStartTime;}
			set { _uploadStartTime = value;}
		}

		public long uploadEndTime {
			get {return _uploadEndTime;}
			set { _uploadEndTime = value;}
		}

		public string cover {
			get {return _cover;}
			set { _cover = value;}
		}

		public long playNums {
			get {return _playNums;}
			set { _playNums = value;}
		}

		public long favorNums {
			get {return _favorNums;}
			set { _favorNums = value;}
		}

		public long shareNums {
			get {return _shareNums;}
			set { _shareNums = value;}
		}

		public long commentNums {
			get {return _commentNums;}
			set { _commentNums = value;}
		}

		public long danmuNums {
			get {return _danmuNums;}
			set { _danmuNums = value;}
		}

		public long updateTime {
			get {return _updateTime;}
			set { _updateTime = value;}
		}

		public string videoUrl {
			get {return _videoUrl;}
			set { _videoUrl = value;}
		}

		/// <summary>
		/// duration is a string rather than a number, so a caller must parse it before doing any
		/// arithmetic.
		/// </summary>
		public string duration {
			get {return _duration;}
			set { _duration = value;}
		}

		public IXRANIA.VideoUserInfo userInfo {
			get {return _userInfo;}
			set { _userInfo = value;}
		}

		public int paymentPackageId {
			get {return _paymentPackageId;}
			set { _paymentPackageId = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(vid, 0);
			_os.Write(videoTitle, 1, true);
			_os.Write(brief, 2, true);
			_os.Write(sourceClient, 3);
			_os.Write(channelId, 4, true);
			_os.Write(channelName, 5, true);
			_os.Write(uploadStartTime, 6);
			_os.Write(uploadEndTime, 7);
			_os.Write(cover, 8, true);
			_os.Write(playNums, 9);
			_os.Write(favorNums, 10);
			_os.Write(shareNums, 11);
			_os.Write(commentNums, 12);
			_os.Write(danmuNums, 13);
			_os.Write(updateTime, 14);
			_os.Write(videoUrl, 15, true);
			_os.Write(duration, 16, true);
			// userInfo is null on a new instance, and it is handed to the struct overload as it
			// is.
			_os.Write((JceStruct)userInfo, 17);
			// paymentPackageId holds the highest tag, 18. A new field must use an unused tag such
			// as 19, because reusing a tag would make peers misread the value.
			_os.Write(paymentPackageId, 18);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			vid = _is.Read(vid, 0, false);
			videoTitle = _is.Read(videoTitle, 1, false);
			brief = _is.Read(brief, 2, false);
			sourceClient = _is.Read(sourceClient, 3, false);
			channelId = _is.Read(channelId, 4, false);
			channelName = _is.Read(channelName, 5, false);
			uploadStartTime = _is.Read(uploadStartTime, 6, false);
			uploadEndTime = _is.Read(uploadEndTime, 7, false);
			cover = _is.Read(cover, 8, false);
			playNums = _is.Read(playNums, 9, false);
			favorNums = _is.Read(favorNums, 10, false);
			shareNums = _is.Read(shareNums, 11, false);
			commentNums = _is.Read(commentNums, 12, false);
			danmuNums = _is.Read(danmuNums, 13, false);
			updateTime = _is.Read(updateTime, 14, false);
			videoUrl = _is.Read(videoUrl, 15, false);
			duration = _is.Read(duration, 16, false);
			// The nested struct is read with the current userInfo as the fallback, then cast back
			// to VideoUserInfo.
			userInfo = (IXRANIA.VideoUserInfo)_is.Read(userInfo, 17, false);
			paymentPackageId = _is.Read(paymentPackageId, 18, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vid, "vid");
			_ds.Display(videoTitle, "videoTitle");
			_ds.Display(brief, "brief");
			_ds.Display(sourceClient, "sourceClient");
			_ds.Display(channelId, "channelId");
			_ds.Display(channelName, "channelName");
			_ds.Display(uploadStartTime, "uploadStartTime");
			_ds.Display(uploadEndTime, "uploadEndTime");
			_ds.Display(cover, "cover");
			_ds.Display(playNums, "playNums");
			_ds.Display(favorNums, "favorNums");
			_ds.Display(shareNums, "shareNums");
			_ds.Display(commentNums, "commentNums");
			_ds.Display(danmuNums, "danmuNums");
			_ds.Display(updateTime, "updateTime");
			_ds.Display(videoUrl, "videoUrl");
			_ds.Display(duration, "duration");
			_ds.Display(userInfo, "userInfo");
			_ds.Display(paymentPackageId, "paymentPackageId");
		}

		/// <summary>
		/// The fields are grouped by type rather than by tag. Only WriteTo, ReadFrom and Display
		/// fix the tag order.
		/// </summary>
		private long _vid;
		private int _sourceClient;
		private long _uploadStartTime;
		private long _uploadEndTime;
		private long _playNums;
		private long _favorNums;
		private long _shareNums;
		private long _commentNums;
		private long _danmuNums;
		private long _updateTime;
		private IXRANIA.VideoUserInfo _userInfo;
		private string _videoTitle = "";
		private string _brief = "";
		private string _channelId = "";
		private string _channelName = "";
		private string _cover = "";
		private string _videoUrl = "";
		private string _duration = "";
		private int _paymentPackageId = 0;

	};
}


namespace IXRANIA
{
    /// <summary>
    /// Describes one stream entry. Size, width, height and the ts offset are carried as strings
    /// rather than numbers, beside an int bitrate and a string-to-string extParam map under tag 10.
    /// </summary>
    public sealed class VideoStreamInfo : JceStruct
	{
		public string sSize {
			get {return _sSize;}
			set { _sSize = value;}
		}

		public string sWidth {
			get {return _sWidth;}
			set { _sWidth = value;}
		}

		public string sHeight {
			get {return _sHeight;}
			set { _sHeight = value;}
		}

		public string sFormat {
			get {return _sFormat;}
			set { _sFormat = value;}
		}

		public string sUrl {
			get {return _sUrl;}
			set { _sUrl = value;}
		}

		public string sM3u8 {
			get {return _sM3u8;}
			set { _sM3u8 = value;}
		}

		public string sTs1Url {
			get {return _sTs1Url;}
			set { _sTs1Url = value;}
		}

		public string sTs1Offset {
			get {return _sTs1Offset;}
			set { _sTs1Offset = value;}
		}

		public int iBitrate {
			get {return _iBitrate;}
			set { _iBitrate = value;}
		}

		public string codec {
			get {return _codec;}
			set { _codec = value;}
		}

		public Dictionary<string, string> extParam {
			get {return _extParam;}
			set { _extParam = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sSize, 0, true);
			_os.Write(sWidth, 1, true);
			_os.Write(sHeight, 2, true);
			_os.Write(sFormat, 3, true);
			_os.Write(sUrl, 4, true);
			_os.Write(sM3u8, 5, true);
			_os.Write(sTs1Url, 6, true);
			_os.Write(sTs1Offset, 7, true);
			_os.Write(iBitrate, 8);
			_os.Write(codec, 9, true);
			// The IDictionary cast selects the map overload of Write.
			_os.Write((System.Collections.IDictionary)extParam, 10);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sSize = _is.Read(sSize, 0, false);
			sWidth = _is.Read(sWidth, 1, false);
			sHeight = _is.Read(sHeight, 2, false);
			sFormat = _is.Read(sFormat, 3, false);
			sUrl = _is.Read(sUrl, 4, false);
			sM3u8 = _is.Read(sM3u8, 5, false);
			sTs1Url = _is.Read(sTs1Url, 6, false);
			sTs1Offset = _is.Read(sTs1Offset, 7, false);
			iBitrate = _is.Read(iBitrate, 8, false);
			codec = _is.Read(codec, 9, false);
			// When tag 10 is absent, extParam keeps its current value, which is null on a new
			// instance, so lookups must check for null first.
			extParam = (Dictionary<string, string>)_is.Read(extParam, 10, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sSize, "sSize");
			_ds.Display(sWidth, "sWidth");
			_ds.Display(sHeight, "sHeight");
			_ds.Display(sFormat, "sFormat");
			_ds.Display(sUrl, "sUrl");
			_ds.Display(sM3u8, "sM3u8");
			_ds.Display(sTs1Url, "sTs1Url");
			_ds.Display(sTs1Offset, "sTs1Offset");
			_ds.Display(iBitrate, "iBitrate");
			_ds.Display(codec, "codec");
			_ds.Display(extParam, "extParam");
		}

		/// <summary>
		/// Every string starts empty, and _iBitrate starts at 0. Only _extParam has no initializer.
		/// </summary>
		private string _sSize = "";
		private string _sWidth = "";
		private string _sHeight = "";
		private string _sFormat = "";
		private string _sUrl = "";
		private string _sM3u8 = "";
		private string _sTs1Url = "";
		private string _sTs1Offset = "";
		private int _iBitrate = 0;
		private string _codec = "";
		private Dictionary<string, string> _extParam;
	};
}


namespace IXRANIA
{
    /// <summary>
    /// User profile struct with a long uid, six strings, an int videoSum and a long playSum, under
    /// tags 0 to 8.
    /// </summary>
    public sealed class UserInfo : JceStruct
	{
		public long uid {
			get {return _uid;}
			set { _uid = value;}
		}

		public string avatar {
			get {return _avatar;}
			set { _avatar = value;}
		}

		public string nickName {
			get {return _nickName;}
			set { _nickName = value;}
		}

		public string homepage {
			get {return _homepage;}
			set { _homepage = value;}
		}

		public string channel {
			get {return _channel;}
			set { _channel = value;}
		}

		public string channelName {
			get {return _channelName;}
			set { _channelName = value;}
		}

		/// <summary>
		/// videoSum is an int while playSum is a long, so videoSum tops out at int.MaxValue
		/// (2,147,483,647), far below the long range of playSum.
		/// </summary>
		public int videoSum {
			get {return _videoSum;}
			set { _videoSum = value;}
		}

		public long playSum {
			get {return _playSum;}
			set { _playSum = value;}
		}

		public string userDesc {
			get {return _userDesc;}
			set { _userDesc = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(uid, 0);
			_os.Write(avatar, 1, true);
			_os.Write(nickName, 2, true);
			_os.Write(homepage, 3, true);
			_os.Write(channel, 4, true);
			_os.Write(channelName, 5, true);
			_os.Write(videoSum, 6);
			_os.Write(playSum, 7);
			_os.Write(userDesc, 8, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			uid = _is.Read(uid, 0, false);
			avatar = _is.Read(avatar, 1, false);
			nickName = _is.Read(nickName, 2, false);
			homepage = _is.Read(homepage, 3, false);
			channel = _is.Read(channel, 4, false);
			channelName = _is.Read(channelName, 5, false);
			videoSum = _is.Read(videoSum, 6, false);
			playSum = _is.Read(playSum, 7, false);
			userDesc = _is.Read(userDesc, 8, false);
 		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(uid, "uid");
			_ds.Display(avatar, "avatar");
			_ds.Display(nickName, "nickName");
			_ds.Display(homepage, "homepage");
			_ds.Display(channel, "channel");
			_ds.Display(channelName, "channelName");
			_ds.Display(videoSum, "videoSum");
			_ds.Display(playSum, "playSum");
			_ds.Display(userDesc, "userDesc");
		}

		/// <summary>
		/// Every field has an initializer, so a fresh instance writes 0 for its numbers and empty
		/// strings for its text.
		/// </summary>
		private long _uid = 0L;
		private string _avatar = "";
		private string _nickName = "";
		private string _homepage = "";
		private string _channel = "";
		private string _channelName = "";
		private string _userDesc = "";
		private int _videoSum = 0;
		private long _playSum = 0L;

	};
}
