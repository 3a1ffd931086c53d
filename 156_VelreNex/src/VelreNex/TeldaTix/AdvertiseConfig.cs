/*
 * Describes advertising configuration as five slot records. Each record holds a show switch, a
 * current date string, a close count and a per-room close map. AdvertiseConfig writes the five
 * records as nested structs under tags 0 to 4 and reads them back under the same tags.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class AdvertiseItemInfo : JceStruct
    {
        /// <summary>
        /// Tags run 0 to 3 in declaration order: Switch, CurDate, CloseCount, then the map.
        /// </summary>
        public bool Switch { get; set; } = true;
        public string CurDate = "";
        public int CloseCount;
        /// <summary>
        /// Unlike the string and switch, this map has no initializer and stays null until assigned
        /// or read.
        /// </summary>
        public Dictionary<string, AdvertiseRoomInfo> RoomAdCloseInfoMap;

        public override void ReadFrom(JceInputStream _is)
        {
            Switch = _is.Read(this.Switch, 0, false);
            CurDate = _is.Read(CurDate, 1, false);
            CloseCount = _is.Read(CloseCount, 2, false);
            // The map comes back as object and is cast to its dictionary type.
            RoomAdCloseInfoMap = (Dictionary<string, AdvertiseRoomInfo>) _is.Read(RoomAdCloseInfoMap, 3, false);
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
    /// Each slot is created up front, so a fresh config holds five default records with Switch
    /// true, and ReadFrom has an instance to pass as the template for each nested struct.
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
            XfqAdvertise = (AdvertiseItemInfo) ins.Read(XfqAdvertise, 0, false);
            TopBannerAdvertise = (AdvertiseItemInfo) ins.Read(TopBannerAdvertise, 1, false);
            TitleAdvertise = (AdvertiseItemInfo) ins.Read(TitleAdvertise, 2, false);
            NaviAdvertise = (AdvertiseItemInfo) ins.Read(NaviAdvertise, 3, false);
            SearchAdvertise = (AdvertiseItemInfo) ins.Read(SearchAdvertise, 4, false);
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
