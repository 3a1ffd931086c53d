/*
 * One entry of the vItems list in UserRecListRsp, carried through the Jce format as nineteen
 * values. These are scalar fields, three lists (one of CornerMark and two of FilterTag) and a
 * nested MCard. WriteTo and ReadFrom share a tag table that is not contiguous, jumping from 13 to
 * 16 and from 17 to 25. Display prints the fields in the same order.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class UserRecItem : JceStruct 
	{ 

		public int iContentType
		{
			get
			{
				return _iContentType;
			}
			set
			{
				_iContentType = value;
			}
		}



		public string sAction
		{
			get
			{
				return _sAction;
			}
			set
			{
				_sAction = value;
			}
		}



		public string sCoverUrl
		{
			get
			{
				return _sCoverUrl;
			}
			set
			{
				_sCoverUrl = value;
			}
		}



		public string sTitle
		{
			get
			{
				return _sTitle;
			}
			set
			{
				_sTitle = value;
			}
		}



		public string sSubTitle
		{
			get
			{
				return _sSubTitle;
			}
			set
			{
				_sSubTitle = value;
			}
		}

		/// <summary>
		/// Auto-properties such as this list have no initializer, unlike the string and number
		/// properties, so they are null on a new instance. They stay null until assigned or filled
		/// by ReadFrom.
		/// </summary>
		public List<CornerMark> vCornerMarks { get; set; }

		public int iViewType
		{
			get
			{
				return _iViewType;
			}
			set
			{
				_iViewType = value;
			}
		}



		public string sAvatar
		{
			get
			{
				return _sAvatar;
			}
			set
			{
				_sAvatar = value;
			}
		}



		public string sPreviewUrl
		{
			get
			{
				return _sPreviewUrl;
			}
			set
			{
				_sPreviewUrl = value;
			}
		}



		public string sTraceId
		{
			get
			{
				return _sTraceId;
			}
			set
			{
				_sTraceId = value;
			}
		}

		public List<FilterTag> vTags { get; set; }
		public string sId
		{
			get
			{
				return _sId;
			}
			set
			{
				_sId = value;
			}
		}

		public List<FilterTag> vInterestTags { get; set; }
		public string sNickName
		{
			get
			{
				return _sNickName;
			}
			set
			{
				_sNickName = value;
			}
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



		public int iRoomId
		{
			get
			{
				return _iRoomId;
			}
			set
			{
				_iRoomId = value;
			}
		}



		public int iGameId
		{
			get
			{
				return _iGameId;
			}
			set
			{
				_iGameId = value;
			}
		}



		public string sGameName
		{
			get
			{
				return _sGameName;
			}
			set
			{
				_sGameName = value;
			}
		}

		public MCard tMCard { get; set; }
		

			/// <summary>
			/// Scalar backing fields start at empty text or zero. The three lists and the MCard
			/// have no backing field and no default.
			/// </summary>
			internal int _iContentType = 0;
			internal string _sAction = "";
			internal string _sCoverUrl = "";
			internal string _sTitle = "";
			internal string _sSubTitle = "";
			internal int _iViewType = 0;
			internal string _sAvatar = "";
			internal string _sPreviewUrl = "";
			internal string _sTraceId = "";
			internal string _sId = "";
			internal string _sNickName = "";
			internal long _lUid = 0;
			internal int _iRoomId = 0;
			internal int _iGameId = 0;
			internal string _sGameName = "";
		public UserRecItem()
		{
		}
		
		/// <summary>
		/// Tag numbers are fixed identifiers, not positions: after 13 come 16, 17, 25, 26 and 27,
		/// and ReadFrom repeats the same numbers. Renumbering the tags that follow an inserted
		/// field would make earlier bytes decode into the wrong properties.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iContentType, 0);
			_os.Write(sAction, 1, true);
			_os.Write(sCoverUrl, 2, true);
			_os.Write(sTitle, 3, true);
			_os.Write(sSubTitle, 4, true);
			_os.Write(vCornerMarks, 5);
			_os.Write(iViewType, 6);
			_os.Write(sAvatar, 7, true);
			_os.Write(sPreviewUrl, 8, true);
			_os.Write(sTraceId, 9, true);
			_os.Write(vTags, 10);
			_os.Write(sId, 11, true);
			_os.Write(vInterestTags, 12);
			_os.Write(sNickName, 13, true);
			// lUid is a long, so tag 16 is written with the long overload, and ReadFrom reads it
			// back into a long.
			_os.Write(lUid, 16);
			_os.Write(iRoomId, 17);
			_os.Write(iGameId, 25);
			_os.Write(sGameName, 26, true);
			_os.Write(tMCard, 27);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Every tag is optional on read, and a missing scalar keeps its current value. The
			// list and MCard reads get the current property as their template, which is null on a
			// fresh instance. The casts restore the concrete list or struct type.
			iContentType = _is.Read(iContentType, 0, false);
			sAction = _is.Read(sAction, 1, false);
			sCoverUrl = _is.Read(sCoverUrl, 2, false);
			sTitle = _is.Read(sTitle, 3, false);
			sSubTitle = _is.Read(sSubTitle, 4, false);
            vCornerMarks = (List<CornerMark>)_is.Read(vCornerMarks, 5, false);
            iViewType = _is.Read(iViewType, 6, false);
			sAvatar = _is.Read(sAvatar, 7, false);
			sPreviewUrl = _is.Read(sPreviewUrl, 8, false);
			sTraceId = _is.Read(sTraceId, 9, false);
            vTags = (List<FilterTag>)_is.Read(vTags, 10, false);
            sId = _is.Read(sId, 11, false);
            vInterestTags = (List<FilterTag>)_is.Read(vInterestTags, 12, false);
            sNickName = _is.Read(sNickName, 13, false);
			lUid = _is.Read(lUid, 16, false);
			iRoomId = _is.Read(iRoomId, 17, false);
			iGameId = _is.Read(iGameId, 25, false);
			sGameName = _is.Read(sGameName, 26, false);
            tMCard = (MCard)_is.Read(tMCard, 27, false);
        }
		
		/// <summary>
		/// The nested lists and the MCard go to JceDisplayer just like the scalars, in tag order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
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
			_ds.Display(lUid, "lUid");
			_ds.Display(iRoomId, "iRoomId");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(sGameName, "sGameName");
			_ds.Display(tMCard, "tMCard");
		}

	}
}
