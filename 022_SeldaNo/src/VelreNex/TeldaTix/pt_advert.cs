/*
 * Declares JCE structs for advertising switches and close counters at three levels. A room entry
 * holds a switch and a close count. An item adds a date string and a map of room entries keyed by
 * string. The top-level config holds five items on tags 0 through 4. Each level reads and writes
 * its nested structs through the stream by tag.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    /// <summary>
    /// Switch defaults to true, so an ad is switched on unless tag 0 says otherwise.
    /// </summary>
    public class AdvertiseRoomInfo : JceStruct
    {
        public bool Switch { get; set; } = true;
        /// <summary>
        /// Public field rather than a property, but it is serialized on tag 1 just the same.
        /// </summary>
        public int CloseCount = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CloseCount = _is.Read(CloseCount, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CloseCount, 1);
        }
    }

    public class AdvertiseItemInfo : JceStruct
    {
        public bool Switch { get; set; } = true;
        public string CurDate = "";
        public int CloseCount = 0;
        /// <summary>
        /// Starts null and is filled only by ReadFrom from tag 3, so code reading it before then
        /// must handle null.
        /// </summary>
        public Dictionary<string, AdvertiseRoomInfo> RoomAdCloseInfoMap = null;
        public override void ReadFrom(JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CurDate = _is.Read(CurDate, 1, false);
            CloseCount = _is.Read(CloseCount, 2, false);
            RoomAdCloseInfoMap = (Dictionary<string, AdvertiseRoomInfo>)_is.Read(RoomAdCloseInfoMap, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CurDate, 1, false);
            _os.Write(CloseCount, 2);
            _os.Write(RoomAdCloseInfoMap, 3);
        }
    }

    /// <summary>
    /// Each of the five slots starts as a new AdvertiseItemInfo, so none of them is null before
    /// ReadFrom runs.
    /// </summary>
    public class AdvertiseConfig : JceStruct
    {
        public AdvertiseItemInfo XfqAdvertise { get; set; } = new AdvertiseItemInfo();
        public AdvertiseItemInfo TopBannerAdvertise { get; set; } = new AdvertiseItemInfo();
        public AdvertiseItemInfo TitleAdvertise { get; set; } = new AdvertiseItemInfo();
        public AdvertiseItemInfo NaviAdvertise { get; set; } = new AdvertiseItemInfo();
        public AdvertiseItemInfo SearchAdvertise { get; set; } = new AdvertiseItemInfo();

        public override void ReadFrom(JceInputStream ins)
        {
            // Each Read gets the existing item instance and casts the result back. The tag numbers
            // are the only thing that ties each slot to its place in the stream.
            XfqAdvertise = (AdvertiseItemInfo)ins.Read(XfqAdvertise, 0, false);
            TopBannerAdvertise = (AdvertiseItemInfo)ins.Read(TopBannerAdvertise, 1, false);
            TitleAdvertise = (AdvertiseItemInfo)ins.Read(TitleAdvertise, 2, false);
            NaviAdvertise = (AdvertiseItemInfo)ins.Read(NaviAdvertise, 3, false);
            SearchAdvertise = (AdvertiseItemInfo)ins.Read(SearchAdvertise, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(XfqAdvertise, 0);
            ous.Write(TopBannerAdvertise, 1);
            ous.Write(TitleAdvertise, 2);
            ous.Write(NaviAdvertise, 3);
            ous.Write(SearchAdvertise, 4);
        }
    }
}
