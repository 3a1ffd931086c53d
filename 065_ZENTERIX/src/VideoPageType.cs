/*
 * Defines tagged message structs built on the Wup.Jce library: each sealed class extends JceStruct
 * and overrides WriteTo, ReadFrom and Display. WriteTo writes each property to a JceOutputStream
 * under a fixed numeric tag. ReadFrom reads the same tags back into the properties, and Display
 * writes labelled values into a StringBuilder at an indent level. Some structs hold others, such
 * as CommentInfo holding lists of CommentAttach, CommentCornerMark and CommentInfo itself. The
 * classes share no state, but a field's tag must match in WriteTo and ReadFrom or the data lands
 * in the wrong property.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;
using VideoRespHeader = IXRANIA.VideoRespHeader;

namespace ZENTERIX
{
	/// <summary>
	/// Pairs a response header with a dictionary of VideoData keyed by long. Both are
	/// auto-properties with no initializer, so they are null until assigned or filled by ReadFrom.
	/// </summary>
	public sealed class VideoTranscodeUrlRsp : JceStruct
	{
		public VideoRespHeader respHeader { get; set; }

		public Dictionary<long, IXRANIA.VideoData> transcodeInfos { get; set; }

		/// <summary>
		/// The casts to JceStruct and IDictionary make C# choose those Write overloads instead of a
		/// more general one, so the header goes out as a nested struct at tag 0 and the dictionary
		/// as a map at tag 1.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.respHeader, 0);
			_os.Write((IDictionary)this.transcodeInfos, 1);
		}

		/// <summary>
		/// Tags 0 and 1 must match WriteTo. Each Read gets the property's current value and false,
		/// so the field is treated as optional and the passed value is what remains when the tag is
		/// absent.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.respHeader = (VideoRespHeader)_is.Read<VideoRespHeader>(this.respHeader, 0, false);
			this.transcodeInfos = (Dictionary<long, IXRANIA.VideoData>)(_is.Read<Dictionary<long, IXRANIA.VideoData>>(this.transcodeInfos, 1, false));
		}

		/// <summary>
		/// Labels are the property names, listed in tag order, so the text output follows the wire
		/// layout.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoRespHeader>(this.respHeader, "respHeader");
			jceDisplayer.Display<long, IXRANIA.VideoData>(this.transcodeInfos, "transcodeInfos");
		}
	}

	/// <summary>
	/// Every string field starts as "" rather than null, so a new instance writes and displays
	/// empty strings without further setup.
	/// </summary>
	public sealed class VideoUserInfo : JceStruct
	{
		private long _uid;

		private string _userNick = "";

		private string _avatar = "";

		private string _homepage = "";

		public long uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}
		public string userNick
		{
			get
			{
				return this._userNick;
			}
			set
			{
				this._userNick = value;
			}
		}
		public string avatar
		{
			get
			{
				return this._avatar;
			}
			set
			{
				this._avatar = value;
			}
		}
		public string homepage
		{
			get
			{
				return this._homepage;
			}
			set
			{
				this._homepage = value;
			}
		}
		/// <summary>
		/// The uid goes at tag 0 and the three strings at tags 1 to 3 in declaration order. A new
		/// field needs tag 4 or higher so existing tags keep their meaning.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.uid, 0);
			_os.Write(this.userNick, 1, true);
			_os.Write(this.avatar, 2, true);
			_os.Write(this.homepage, 3, true);
		}

		/// <summary>
		/// Each read falls back to the field's current value, so on a new instance a missing string
		/// tag leaves "" and a missing uid leaves 0.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.uid = _is.Read(this.uid, 0, false);
			this.userNick = _is.Read(this.userNick, 1, false);
			this.avatar = _is.Read(this.avatar, 2, false);
			this.homepage = _is.Read(this.homepage, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.uid, "uid");
			jceDisplayer.Display(this.userNick, "userNick");
			jceDisplayer.Display(this.avatar, "avatar");
			jceDisplayer.Display(this.homepage, "homepage");
		}
	}

	/// <summary>
	/// Eight optional fields at tags 0 to 7, several of which start at values other than zero.
	/// Because ReadFrom passes the current value as the fallback, those starting values are what a
	/// decoded instance holds when the matching tag is missing.
	/// </summary>
	public sealed class BulletBorderGroundFormat : JceStruct
	{
		private int _iEnableUse;

		private int _iBorderThickness;

		/// <summary>
		/// Starts at -1, not 0. A message without tag 2 leaves iBorderColour at -1 after ReadFrom.
		/// </summary>
		private int _iBorderColour = -1;

		/// <summary>
		/// Starts at 100. iGroundColourDiaphaneity below uses the same starting value, and so does
		/// tag 5.
		/// </summary>
		private int _iBorderDiaphaneity = 100;

		private int _iGroundColour = -1;

		private int _iGroundColourDiaphaneity = 100;

		private string _sAvatarDecorationUrl = "";

		private int _iFontColor = -1;

		public int iEnableUse
		{
			get
			{
				return this._iEnableUse;
			}
			set
			{
				this._iEnableUse = value;
			}
		}
		public int iBorderThickness
		{
			get
			{
				return this._iBorderThickness;
			}
			set
			{
				this._iBorderThickness = value;
			}
		}
		public int iBorderColour
		{
			get
			{
				return this._iBorderColour;
			}
			set
			{
				this._iBorderColour = value;
			}
		}
		public int iBorderDiaphaneity
		{
			get
			{
				return this._iBorderDiaphaneity;
			}
			set
			{
				this._iBorderDiaphaneity = value;
			}
		}
		public int iGroundColour
		{
			get
			{
				return this._iGroundColour;
			}
			set
			{
				this._iGroundColour = value;
			}
		}
		public int iGroundColourDiaphaneity
		{
			get
			{
				return this._iGroundColourDiaphaneity;
			}
			set
			{
				this._iGroundColourDiaphaneity = value;
			}
		}
		public string sAvatarDecorationUrl
		{
			get
			{
				return this._sAvatarDecorationUrl;
			}
			set
			{
				this._sAvatarDecorationUrl = value;
			}
		}
		public int iFontColor
		{
			get
			{
				return this._iFontColor;
			}
			set
			{
				this._iFontColor = value;
			}
		}
		/// <summary>
		/// Field order and tags run 0 to 7, with the one string at tag 6 between the integers.
		/// Changing a tag here without changing ReadFrom shifts values into the wrong properties.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iEnableUse, 0);
			_os.Write(this.iBorderThickness, 1);
			_os.Write(this.iBorderColour, 2);
			_os.Write(this.iBorderDiaphaneity, 3);
			_os.Write(this.iGroundColour, 4);
			_os.Write(this.iGroundColourDiaphaneity, 5);
			_os.Write(this.sAvatarDecorationUrl, 6, true);
			_os.Write(this.iFontColor, 7);
		}

		/// <summary>
		/// As an example, decoding a stream that holds only tags 0 and 1 on a fresh instance gives
		/// iEnableUse and iBorderThickness from the stream. It also gives iBorderColour = -1,
		/// iBorderDiaphaneity = 100, iGroundColour = -1, iGroundColourDiaphaneity = 100,
		/// sAvatarDecorationUrl = "" and iFontColor = -1.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iEnableUse = _is.Read(this.iEnableUse, 0, false);
			this.iBorderThickness = _is.Read(this.iBorderThickness, 1, false);
			this.iBorderColour = _is.Read(this.iBorderColour, 2, false);
			this.iBorderDiaphaneity = _is.Read(this.iBorderDiaphaneity, 3, false);
			this.iGroundColour = _is.Read(this.iGroundColour, 4, false);
			this.iGroundColourDiaphaneity = _is.Read(this.iGroundColourDiaphaneity, 5, false);
			this.sAvatarDecorationUrl = _is.Read(this.sAvatarDecorationUrl, 6, false);
			this.iFontColor = _is.Read(this.iFontColor, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iEnableUse, "iEnableUse");
			jceDisplayer.Display(this.iBorderThickness, "iBorderThickness");
			jceDisplayer.Display(this.iBorderColour, "iBorderColour");
			jceDisplayer.Display(this.iBorderDiaphaneity, "iBorderDiaphaneity");
			jceDisplayer.Display(this.iGroundColour, "iGroundColour");
			jceDisplayer.Display(this.iGroundColourDiaphaneity, "iGroundColourDiaphaneity");
			jceDisplayer.Display(this.sAvatarDecorationUrl, "sAvatarDecorationUrl");
			jceDisplayer.Display(this.iFontColor, "iFontColor");
		}
	}

	/// <summary>
	/// Element type of CommentInfo.vCommentAttach: an integer type at tag 0 and two strings at tags
	/// 1 and 2, both starting as "".
	/// </summary>
	public sealed class CommentAttach : JceStruct
	{
		private int _iType;

		private string _sContent = "";

		private string _sFileMD5 = "";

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
		public string sContent
		{
			get
			{
				return this._sContent;
			}
			set
			{
				this._sContent = value;
			}
		}
		public string sFileMD5
		{
			get
			{
				return this._sFileMD5;
			}
			set
			{
				this._sFileMD5 = value;
			}
		}
		/// <summary>
		/// Tags 0 to 2 in declaration order. ReadFrom reads the same three tags.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			_os.Write(this.sContent, 1, true);
			_os.Write(this.sFileMD5, 2, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iType = _is.Read(this.iType, 0, false);
			this.sContent = _is.Read(this.sContent, 1, false);
			this.sFileMD5 = _is.Read(this.sFileMD5, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iType, "iType");
			jceDisplayer.Display(this.sContent, "sContent");
			jceDisplayer.Display(this.sFileMD5, "sFileMD5");
		}
	}

	/// <summary>
	/// Element type of CommentInfo.vCornerMark, holding an integer at tag 0 and a string at tag 1.
	/// It is a separate class from CornerMark further down, which has a different tag layout.
	/// </summary>
	public sealed class CommentCornerMark : JceStruct
	{
		private int _iId;

		private string _sContent = "";

		public int iId
		{
			get
			{
				return this._iId;
			}
			set
			{
				this._iId = value;
			}
		}
		public string sContent
		{
			get
			{
				return this._sContent;
			}
			set
			{
				this._sContent = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.sContent, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.sContent = _is.Read(this.sContent, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iId, "iId");
			jceDisplayer.Display(this.sContent, "sContent");
		}
	}

	/// <summary>
	/// The largest struct in this set, with scalar fields at tags 0 to 16 and 20 and lists at tags
	/// 10 and 21 to 23. Tags 17 to 19 are not used by either WriteTo or ReadFrom. The list
	/// properties have no initializer and stay null until assigned or read.
	/// </summary>
	public sealed class CommentInfo : JceStruct
	{
		private long _lComId;

		private long _lParentId;

		private long _lMomId;

		private long _lUid;

		private string _sNickName = "";

		private string _sIconUrl = "";

		private string _sContent = "";

		private int _iCTime;

		private int _iFavorCount;

		private int _iReplyCount;

		private long _lReplyToComId;

		private long _lReplyToUid;

		private string _sReplyToNickName = "";

		private int _iStatus;

		private int _iOpt;

		private int _iFavoredByOnwer;

		private int _iTopStatus;

		public long lComId
		{
			get
			{
				return this._lComId;
			}
			set
			{
				this._lComId = value;
			}
		}
		public long lParentId
		{
			get
			{
				return this._lParentId;
			}
			set
			{
				this._lParentId = value;
			}
		}
		public long lMomId
		{
			get
			{
				return this._lMomId;
			}
			set
			{
				this._lMomId = value;
			}
		}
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
		public string sNickName
		{
			get
			{
				return this._sNickName;
			}
			set
			{
				this._sNickName = value;
			}
		}
		public string sIconUrl
		{
			get
			{
				return this._sIconUrl;
			}
			set
			{
				this._sIconUrl = value;
			}
		}
		public string sContent
		{
			get
			{
				return this._sContent;
			}
			set
			{
				this._sContent = value;
			}
		}
		public int iCTime
		{
			get
			{
				return this._iCTime;
			}
			set
			{
				this._iCTime = value;
			}
		}
		public int iFavorCount
		{
			get
			{
				return this._iFavorCount;
			}
			set
			{
				this._iFavorCount = value;
			}
		}
		public int iReplyCount
		{
			get
			{
				return this._iReplyCount;
			}
			set
			{
				this._iReplyCount = value;
			}
		}
		/// <summary>
		/// Holds the same type as its container, so comments can nest inside comments to any depth
		/// the data carries. Writing, reading and displaying follow that nesting.
		/// </summary>
		public List<CommentInfo> vComment { get; set; }

		public long lReplyToComId
		{
			get
			{
				return this._lReplyToComId;
			}
			set
			{
				this._lReplyToComId = value;
			}
		}
		public long lReplyToUid
		{
			get
			{
				return this._lReplyToUid;
			}
			set
			{
				this._lReplyToUid = value;
			}
		}
		public string sReplyToNickName
		{
			get
			{
				return this._sReplyToNickName;
			}
			set
			{
				this._sReplyToNickName = value;
			}
		}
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
		public int iOpt
		{
			get
			{
				return this._iOpt;
			}
			set
			{
				this._iOpt = value;
			}
		}
		public int iFavoredByOnwer
		{
			get
			{
				return this._iFavoredByOnwer;
			}
			set
			{
				this._iFavoredByOnwer = value;
			}
		}
		public int iTopStatus
		{
			get
			{
				return this._iTopStatus;
			}
			set
			{
				this._iTopStatus = value;
			}
		}
		public List<CommentAttach> vCommentAttach { get; set; }

		public List<string> vTags { get; set; }

		public List<CommentCornerMark> vCornerMark { get; set; }

		/// <summary>
		/// Writes in ascending tag order, matching ReadFrom line for line. Each list is cast to
		/// object, so the object overload of Write handles the collection.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lComId, 0);
			_os.Write(this.lParentId, 1);
			_os.Write(this.lMomId, 2);
			_os.Write(this.lUid, 3);
			_os.Write(this.sNickName, 4, true);
			_os.Write(this.sIconUrl, 5, true);
			_os.Write(this.sContent, 6, true);
			_os.Write(this.iCTime, 7);
			_os.Write(this.iFavorCount, 8);
			_os.Write(this.iReplyCount, 9);
			// The nested comment list goes out at tag 10, between the reply count and
			// lReplyToComId.
			_os.Write((object)this.vComment, 10);
			_os.Write(this.lReplyToComId, 11);
			_os.Write(this.lReplyToUid, 12);
			_os.Write(this.sReplyToNickName, 13, true);
			_os.Write(this.iStatus, 14);
			_os.Write(this.iOpt, 15);
			_os.Write(this.iFavoredByOnwer, 16);
			// The tag jumps from 16 to 20 here. Any reader of this struct must look for iTopStatus
			// at tag 20, not 17.
			_os.Write(this.iTopStatus, 20);
			_os.Write((object)this.vCommentAttach, 21);
			_os.Write((object)this.vTags, 22);
			_os.Write((object)this.vCornerMark, 23);
		}

		/// <summary>
		/// Every field is optional and falls back to its current value. For the lists, that current
		/// value is null on a fresh instance and is passed as the element-type template to the
		/// generic Read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lComId = _is.Read(this.lComId, 0, false);
			this.lParentId = _is.Read(this.lParentId, 1, false);
			this.lMomId = _is.Read(this.lMomId, 2, false);
			this.lUid = _is.Read(this.lUid, 3, false);
			this.sNickName = _is.Read(this.sNickName, 4, false);
			this.sIconUrl = _is.Read(this.sIconUrl, 5, false);
			this.sContent = _is.Read(this.sContent, 6, false);
			this.iCTime = _is.Read(this.iCTime, 7, false);
			this.iFavorCount = _is.Read(this.iFavorCount, 8, false);
			this.iReplyCount = _is.Read(this.iReplyCount, 9, false);
			// Decoding tag 10 yields more CommentInfo objects. A reply tree in the stream
			// therefore becomes a tree of CommentInfo instances here.
			this.vComment = (List<CommentInfo>)(_is.Read<List<CommentInfo>>(this.vComment, 10, false));
			this.lReplyToComId = _is.Read(this.lReplyToComId, 11, false);
			this.lReplyToUid = _is.Read(this.lReplyToUid, 12, false);
			this.sReplyToNickName = _is.Read(this.sReplyToNickName, 13, false);
			this.iStatus = _is.Read(this.iStatus, 14, false);
			this.iOpt = _is.Read(this.iOpt, 15, false);
			this.iFavoredByOnwer = _is.Read(this.iFavoredByOnwer, 16, false);
			this.iTopStatus = _is.Read(this.iTopStatus, 20, false);
			this.vCommentAttach = (List<CommentAttach>)(_is.Read<List<CommentAttach>>(this.vCommentAttach, 21, false));
			this.vTags = (List<string>)(_is.Read<List<string>>(this.vTags, 22, false));
			this.vCornerMark = (List<CommentCornerMark>)(_is.Read<List<CommentCornerMark>>(this.vCornerMark, 23, false));
		}

		/// <summary>
		/// Lists go through the generic Display overload typed by element, so nested CommentInfo
		/// entries are shown inside this one's output.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lComId, "lComId");
			jceDisplayer.Display(this.lParentId, "lParentId");
			jceDisplayer.Display(this.lMomId, "lMomId");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sNickName, "sNickName");
			jceDisplayer.Display(this.sIconUrl, "sIconUrl");
			jceDisplayer.Display(this.sContent, "sContent");
			jceDisplayer.Display(this.iCTime, "iCTime");
			jceDisplayer.Display(this.iFavorCount, "iFavorCount");
			jceDisplayer.Display(this.iReplyCount, "iReplyCount");
			jceDisplayer.Display<CommentInfo>(this.vComment, "vComment");
			jceDisplayer.Display(this.lReplyToComId, "lReplyToComId");
			jceDisplayer.Display(this.lReplyToUid, "lReplyToUid");
			jceDisplayer.Display(this.sReplyToNickName, "sReplyToNickName");
			jceDisplayer.Display(this.iStatus, "iStatus");
			jceDisplayer.Display(this.iOpt, "iOpt");
			jceDisplayer.Display(this.iFavoredByOnwer, "iFavoredByOnwer");
			jceDisplayer.Display(this.iTopStatus, "iTopStatus");
			jceDisplayer.Display<CommentAttach>(this.vCommentAttach, "vCommentAttach");
			jceDisplayer.Display<string>(this.vTags, "vTags");
			jceDisplayer.Display<CommentCornerMark>(this.vCornerMark, "vCornerMark");
		}
	}

	/// <summary>
	/// Icon and text settings at tags 0, 1, 2, 5 and 6. Tags 3 and 4 are skipped in both WriteTo
	/// and ReadFrom, so those tag numbers carry nothing for this struct.
	/// </summary>
	public sealed class CornerMark : JceStruct
	{
		private int _iPos;

		private string _sIcon = "";

		private string _sText = "";

		private string _sTextColor = "";

		/// <summary>
		/// Although its name starts with i, this field is a string starting as "", written at tag 6
		/// with the other strings.
		/// </summary>
		private string _iBackImage = "";

		public int iPos
		{
			get
			{
				return this._iPos;
			}
			set
			{
				this._iPos = value;
			}
		}
		public string sIcon
		{
			get
			{
				return this._sIcon;
			}
			set
			{
				this._sIcon = value;
			}
		}
		public string sText
		{
			get
			{
				return this._sText;
			}
			set
			{
				this._sText = value;
			}
		}
		public string sTextColor
		{
			get
			{
				return this._sTextColor;
			}
			set
			{
				this._sTextColor = value;
			}
		}
		public string iBackImage
		{
			get
			{
				return this._iBackImage;
			}
			set
			{
				this._iBackImage = value;
			}
		}
		/// <summary>
		/// sTextColor goes at tag 5 and iBackImage at tag 6, right after sText at tag 2. ReadFrom
		/// uses the same gaps.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iPos, 0);
			_os.Write(this.sIcon, 1, true);
			_os.Write(this.sText, 2, true);
			_os.Write(this.sTextColor, 5, true);
			_os.Write(this.iBackImage, 6, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iPos = _is.Read(this.iPos, 0, false);
			this.sIcon = _is.Read(this.sIcon, 1, false);
			this.sText = _is.Read(this.sText, 2, false);
			this.sTextColor = _is.Read(this.sTextColor, 5, false);
			this.iBackImage = _is.Read(this.iBackImage, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iPos, "iPos");
			jceDisplayer.Display(this.sIcon, "sIcon");
			jceDisplayer.Display(this.sText, "sText");
			jceDisplayer.Display(this.sTextColor, "sTextColor");
			jceDisplayer.Display(this.iBackImage, "iBackImage");
		}
	}

	/// <summary>
	/// Carries two integers and an opaque list of bytes at tag 2. Nothing here parses vData; it is
	/// only written, read and displayed as bytes.
	/// </summary>
	public sealed class DecorationInfo : JceStruct
	{
		private int _iAppId;

		private int _iViewType;

		public int iAppId
		{
			get
			{
				return this._iAppId;
			}
			set
			{
				this._iAppId = value;
			}
		}
		public int iViewType
		{
			get
			{
				return this._iViewType;
			}
			set
			{
				this._iViewType = value;
			}
		}
		public List<byte> vData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iAppId, 0);
			_os.Write(this.iViewType, 1);
			_os.Write(this.vData, 2);
		}

		/// <summary>
		/// vData is read as List&lt;byte&gt; with its current value as the fallback, so it stays
		/// null on a fresh instance if tag 2 is missing.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iAppId = _is.Read(this.iAppId, 0, false);
			this.iViewType = _is.Read(this.iViewType, 1, false);
			this.vData = (List<byte>)(_is.Read<List<byte>>(this.vData, 2, false));
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iAppId, "iAppId");
			jceDisplayer.Display(this.iViewType, "iViewType");
			jceDisplayer.Display<byte>(this.vData, "vData");
		}
	}

	/// <summary>
	/// Request struct holding a UserId at tag 0, a long and an int at tags 1 and 2, a
	/// MomentIntertactionScene at tag 3 and a string-to-string map at tag 4. The three
	/// reference-type properties have no initializer.
	/// </summary>
	public sealed class FavorMomentReq : JceStruct
	{
		private long _lMomId;

		private int _iOp;

		public UserId tId { get; set; }

		public long lMomId
		{
			get
			{
				return this._lMomId;
			}
			set
			{
				this._lMomId = value;
			}
		}
		public int iOp
		{
			get
			{
				return this._iOp;
			}
			set
			{
				this._iOp = value;
			}
		}
		public MomentIntertactionScene tScene { get; set; }

		public Dictionary<string, string> mpReportMetrics { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// The casts choose the nested-struct overload for tId and tScene and the map overload
			// for mpReportMetrics. This keeps each at its own tag with the matching encoding.
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(this.lMomId, 1);
			_os.Write(this.iOp, 2);
			_os.Write((JceStruct)this.tScene, 3);
			_os.Write((IDictionary)this.mpReportMetrics, 4);
		}

		/// <summary>
		/// The nested structs and the map use the generic Read with the current value as the
		/// fallback, in the same tag order as WriteTo.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.lMomId = _is.Read(this.lMomId, 1, false);
			this.iOp = _is.Read(this.iOp, 2, false);
			this.tScene = (MomentIntertactionScene)_is.Read<MomentIntertactionScene>(this.tScene, 3, false);
			this.mpReportMetrics = (Dictionary<string, string>)(_is.Read<Dictionary<string, string>>(this.mpReportMetrics, 4, false));
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tId, "tId");
			jceDisplayer.Display(this.lMomId, "lMomId");
			jceDisplayer.Display(this.iOp, "iOp");
			jceDisplayer.Display<MomentIntertactionScene>(this.tScene, "tScene");
			jceDisplayer.Display<string, string>(this.mpReportMetrics, "mpReportMetrics");
		}
	}

	/// <summary>
	/// A single string at tag 0, starting as "". The expression-bodied accessors behave the same as
	/// the block-bodied ones in the other classes.
	/// </summary>
	public sealed class FavorMomentRsp : JceStruct
	{
		private string _sMsg = "";

        public string sMsg
        {
            get => _sMsg;
            set => _sMsg = value;
        }

        public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sMsg, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sMsg = _is.Read(this.sMsg, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			// With only one field, the displayer is used inline instead of being kept in a local.
			new JceDisplayer(_os, _level).Display(this.sMsg, "sMsg");
		}
	}

	/// <summary>
	/// Request struct with a UserId at tag 0, then a set number, a channel string and two paging
	/// integers at tags 1 to 4. All numbers start at 0 and the string at "".
	/// </summary>
	public sealed class GetPcChannelVideoListReq : JceStruct
	{
		private int _iSetId;

		private string _sChannelId = "";

		private int _iPageIndex;

		private int _iPageSize;

		public UserId tId
		{
			get;
			set;
		}
		public int iSetId
		{
			get
			{
				return this._iSetId;
			}
			set
			{
				this._iSetId = value;
			}
		}
		public string sChannelId
		{
			get
			{
				return this._sChannelId;
			}
			set
			{
				this._sChannelId = value;
			}
		}
		public int iPageIndex
		{
			get
			{
				return this._iPageIndex;
			}
			set
			{
				this._iPageIndex = value;
			}
		}
		public int iPageSize
		{
			get
			{
				return this._iPageSize;
			}
			set
			{
				this._iPageSize = value;
			}
		}
		/// <summary>
		/// The UserId is cast to JceStruct so it is written as a nested struct at tag 0. The
		/// remaining fields follow at tags 1 to 4.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(this.iSetId, 1);
			_os.Write(this.sChannelId, 2, true);
			_os.Write(this.iPageIndex, 3);
			_os.Write(this.iPageSize, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.iSetId = _is.Read(this.iSetId, 1, false);
			this.sChannelId = _is.Read(this.sChannelId, 2, false);
			this.iPageIndex = _is.Read(this.iPageIndex, 3, false);
			this.iPageSize = _is.Read(this.iPageSize, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tId, "tId");
			jceDisplayer.Display(this.iSetId, "iSetId");
			jceDisplayer.Display(this.sChannelId, "sChannelId");
			jceDisplayer.Display(this.iPageIndex, "iPageIndex");
			jceDisplayer.Display(this.iPageSize, "iPageSize");
		}
	}

	/// <summary>
	/// Response struct pairing a list of PcRecItem at tag 0 with a long at tag 1. lTotal is read
	/// from its own tag, not computed from the list, so the two can differ.
	/// </summary>
	public sealed class GetPcChannelVideoListRsp : JceStruct
	{
		private long _lTotal;

		public List<PcRecItem> vVideoItem
		{
			get;
			set;
		}
		public long lTotal
		{
			get
			{
				return this._lTotal;
			}
			set
			{
				this._lTotal = value;
			}
		}
		/// <summary>
		/// The list is cast to object for the general Write overload, followed by lTotal at tag 1.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)this.vVideoItem, 0);
			_os.Write(this.lTotal, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vVideoItem = (List<PcRecItem>)(_is.Read<List<PcRecItem>>(this.vVideoItem, 0, false));
			this.lTotal = _is.Read(this.lTotal, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<PcRecItem>(this.vVideoItem, "vVideoItem");
			jceDisplayer.Display(this.lTotal, "lTotal");
		}
	}

	/// <summary>
	/// Request struct with a UserId at tag 0, two longs and an int at tags 1 to 3, and iAppid at
	/// tag 7. Tags 4 to 6 are not used.
	/// </summary>
	public sealed class GetVideoMessageReq : JceStruct
	{
		private long _lVideoId;

		private long _lBeginTime;

		private int _iIsBackFind;

		/// <summary>
		/// Starts at 1, so a new request sends iAppid = 1 unless the caller changes it. A decoded
		/// message without tag 7 also keeps 1.
		/// </summary>
		private int _iAppid = 1;

		public UserId tUserId { get; set; }

		public long lVideoId
		{
			get
			{
				return this._lVideoId;
			}
			set
			{
				this._lVideoId = value;
			}
		}
		public long lBeginTime
		{
			get
			{
				return this._lBeginTime;
			}
			set
			{
				this._lBeginTime = value;
			}
		}
		public int iIsBackFind
		{
			get
			{
				return this._iIsBackFind;
			}
			set
			{
				this._iIsBackFind = value;
			}
		}
		public int iAppid
		{
			get
			{
				return this._iAppid;
			}
			set
			{
				this._iAppid = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tUserId, 0);
			_os.Write(this.lVideoId, 1);
			_os.Write(this.lBeginTime, 2);
			_os.Write(this.iIsBackFind, 3);
			// iAppid is written at tag 7, not 4. ReadFrom must use the same number or it would
			// miss the value.
			_os.Write(this.iAppid, 7);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
			this.lVideoId = _is.Read(this.lVideoId, 1, false);
			this.lBeginTime = _is.Read(this.lBeginTime, 2, false);
			this.iIsBackFind = _is.Read(this.iIsBackFind, 3, false);
			this.iAppid = _is.Read(this.iAppid, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tUserId, "tUserId");
			jceDisplayer.Display(this.lVideoId, "lVideoId");
			jceDisplayer.Display(this.lBeginTime, "lBeginTime");
			jceDisplayer.Display(this.iIsBackFind, "iIsBackFind");
			jceDisplayer.Display(this.iAppid, "iAppid");
		}
	}

	/// <summary>
	/// Response struct with a list of VideoMessage at tag 0 and a long at tag 1. The list has no
	/// initializer and is null until set or read.
	/// </summary>
	public sealed class GetVideoMessageRsp : JceStruct
	{
		private long _lNextBeginTime;

		public List<VideoMessage> vVideoMessages
		{
			get;
			set;
		}
		public long lNextBeginTime
		{
			get
			{
				return this._lNextBeginTime;
			}
			set
			{
				this._lNextBeginTime = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)this.vVideoMessages, 0);
			_os.Write(this.lNextBeginTime, 1);
		}

		/// <summary>
		/// Reads tag 0 into the list and tag 1 into lNextBeginTime, each optional and falling back
		/// to the current value.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.vVideoMessages = (List<VideoMessage>)(_is.Read<List<VideoMessage>>(this.vVideoMessages, 0, false));
			this.lNextBeginTime = _is.Read(this.lNextBeginTime, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoMessage>(this.vVideoMessages, "vVideoMessages");
			jceDisplayer.Display(this.lNextBeginTime, "lNextBeginTime");
		}
	}
}
