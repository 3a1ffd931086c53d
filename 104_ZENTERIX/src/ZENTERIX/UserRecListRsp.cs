/*
 * Carries a list of UserRecItem entries along with a vContext byte list, child FilterTag entries,
 * banner, event, game and announcement lists, and four ints and a string. These use Jce tags 0 to
 * 11 in one contiguous run. WriteTo, ReadFrom and Display share that field order. Both this struct
 * and UserRecListReq have a vContext byte list, at tag 0 here and at tag 1 there.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class UserRecListRsp : JceStruct 
	{ 

		/// <summary>
		/// None of the seven list properties has an initializer, so a new response holds null in
		/// each until it is assigned or read.
		/// </summary>
		public List<byte> vContext { get; set; }
		public List<UserRecItem> vItems { get; set; }
		public int iReset
		{
			get
			{
				return _iReset;
			}
			set
			{
				_iReset = value;
			}
		}

		public List<FilterTag> vChildFilterTags { get; set; }
		public List<BannerItem> vBanners { get; set; }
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

		public List<ActiveEventInfo> vActiveEventInfo { get; set; }
		public List<LiveListRecGameItem> vRecGame { get; set; }
		public List<MAnnouncement> vAnnouncements { get; set; }
		public int iHasMore
		{
			get
			{
				return _iHasMore;
			}
			set
			{
				_iHasMore = value;
			}
		}



		public int iHasVideo
		{
			get
			{
				return _iHasVideo;
			}
			set
			{
				_iHasVideo = value;
			}
		}



		public string sDefaultTagId
		{
			get
			{
				return _sDefaultTagId;
			}
			set
			{
				_sDefaultTagId = value;
			}
		}
		

			/// <summary>
			/// Scalar fields start at zero or empty text. A fresh instance keeps these values for
			/// any of the scalar tags missing on read.
			/// </summary>
			internal int _iReset = 0;
			internal int _iViewType = 0;
			internal int _iHasMore = 0;
			internal int _iHasVideo = 0;
			internal string _sDefaultTagId = "";
		public UserRecListRsp()
		{
		}
		
		/// <summary>
		/// Lists and scalars are interleaved by tag, not grouped by type. ReadFrom must use the
		/// same tag for each property, or stored bytes decode into the wrong field.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(vContext, 0);
			_os.Write(vItems, 1);
			_os.Write(iReset, 2);
			_os.Write(vChildFilterTags, 3);
			_os.Write(vBanners, 4);
			_os.Write(iViewType, 5);
			_os.Write(vActiveEventInfo, 6);
			_os.Write(vRecGame, 7);
			_os.Write(vAnnouncements, 8);
			_os.Write(iHasMore, 9);
			_os.Write(iHasVideo, 10);
			_os.Write(sDefaultTagId, 11, true);
		}

        public override void ReadFrom(JceInputStream _is)
		{
			// The casts turn Read's less specific result back into each typed list. Because the
			// required flag is false, absent tags leave each property as it was, so a list missing
			// from the data stays null on a fresh response.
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
			iHasVideo = _is.Read(iHasVideo, 10, false);
			// sDefaultTagId is the last tag, 11, and the only string in this struct. Like the
			// strings elsewhere, it is written with the extra true argument.
			sDefaultTagId = _is.Read(sDefaultTagId, 11, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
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
			_ds.Display(iHasVideo, "iHasVideo");
			_ds.Display(sDefaultTagId, "sDefaultTagId");
		}

	}
}
