/*
 * A Jce response struct for a user recommendation list with ten fields at tags 0 to 9: a context
 * byte list, items, a reset flag, child filter tags, banners, a view type, active event info,
 * recommended games, announcements and a has-more flag. WriteTo, ReadFrom and Display all follow
 * that tag order, and the order must match the peer's definition.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class UserRecListRsp : JceStruct
    {
        /// <summary>
        /// The three int fields default to 0, so a stream that omits them yields iReset, iViewType
        /// and iHasMore of 0.
        /// </summary>
        int _iReset = 0;
        int _iViewType = 0;
        int _iHasMore = 0;

        /// <summary>
        /// Like the other list properties, this has no initializer and is null until assigned or
        /// read.
        /// </summary>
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

        /// <summary>
        /// Each field's tag number is its position on the wire. Renumbering a tag, or reading it at
        /// a different tag than it is written, breaks compatibility with the other side.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // Unlike the other lists, vContext is written without an object cast.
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

        public override void ReadFrom(JceInputStream _is)
        {
            // Every read passes the current value as the default and marks its tag as optional.
            // Absent fields keep their previous values, so a fresh instance keeps null lists and
            // zero ints.
            vContext = (List<byte>)_is.Read<List<byte>>(vContext, 0, false);
            vItems = (List<UserRecItem>)_is.Read<List<UserRecItem>>(vItems, 1, false);
            iReset = _is.Read(iReset, 2, false);
            vChildFilterTags = (List<FilterTag>)_is.Read<List<FilterTag>>(vChildFilterTags, 3, false);
            vBanners = (List<BannerItem>)_is.Read<List<BannerItem>>(vBanners, 4, false);
            iViewType = _is.Read(iViewType, 5, false);
            vActiveEventInfo = (List<ActiveEventInfo>)_is.Read<List<ActiveEventInfo>>(vActiveEventInfo, 6, false);
            vRecGame = (List<LiveListRecGameItem>)_is.Read<List<LiveListRecGameItem>>(vRecGame, 7, false);
            vAnnouncements = (List<MAnnouncement>)_is.Read<List<MAnnouncement>>(vAnnouncements, 8, false);
            iHasMore = _is.Read(iHasMore, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Display lists the fields in the same order as the wire tags. Generic overloads are
            // used for the list fields.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<byte>(vContext, "vContext");
            _ds.Display<UserRecItem>(vItems, "vItems");
            _ds.Display(iReset, "iReset");
            _ds.Display<FilterTag>(vChildFilterTags, "vChildFilterTags");
            _ds.Display<BannerItem>(vBanners, "vBanners");
            _ds.Display(iViewType, "iViewType");
            _ds.Display<ActiveEventInfo>(vActiveEventInfo, "vActiveEventInfo");
            _ds.Display<LiveListRecGameItem>(vRecGame, "vRecGame");
            _ds.Display<MAnnouncement>(vAnnouncements, "vAnnouncements");
            _ds.Display(iHasMore, "iHasMore");
        }
    }
}
