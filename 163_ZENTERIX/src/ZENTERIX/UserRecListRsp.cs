/*
 * Response record for the recommendation list. It carries the returned items along with banners,
 * child filter tags, active events, recommended games, announcements and several int flags. Its
 * Jce tags run from 0 to 11 without gaps: WriteTo writes them, ReadFrom reads them back under the
 * same tags, and Display prints them in that order.
 */
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UserRecListRsp : JceStruct
    {
        public UserRecListRsp()
        {
        }

        /// <summary>
        /// vContext is tag 0 here but tag 1 in UserRecListReq, so each class must keep its own
        /// numbering.
        /// </summary>
        public List<byte> vContext { get; set; }

        /// <summary>
        /// Each entry is a UserRecItem, serialized with its own tags nested inside this list.
        /// </summary>
        public List<UserRecItem> vItems { get; set; }

        private int _iReset;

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

        private int _iViewType;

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

        /// <summary>
        /// iReset, iHasMore and iHasVideo are plain ints that are 0 unless set or read.
        /// </summary>
        private int _iHasMore;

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

        private int _iHasVideo;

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

        private string _sDefaultTagId = "";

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
        /// Lists go through the object overload of Write, and the string takes the extra true
        /// argument, as in the other records.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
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
            _os.Write(iHasVideo, 10);
            _os.Write(sDefaultTagId, 11, true);
        }

        /// <summary>
        /// All twelve tags are read as optional, with each Read given the current value; list
        /// results are cast to their element list types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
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
            sDefaultTagId = _is.Read(sDefaultTagId, 11, false);
        }

        /// <summary>
        /// Mirrors the wire order and names each field in the text output.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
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
