/*
 * Defines tagged binary records for ad settings that Jce input and output streams read and write,
 * one numeric tag per field. The types nest: AdvertiseConfig and FrequencyConfig hold
 * AdvertiseItemInfo entries, and each entry may hold a string-keyed map of AdvertiseRoomInfo. Each
 * ReadFrom passes the field's current value into the stream read, so a field starts from its
 * initializer.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using PriviZa.Config;

namespace DaldeVio.Module.Advertise.Model
{
    public class AdvertiseRoomInfo : Wup.Jce.JceStruct
    {
        public bool Switch { get; set; } = true;
        public int CloseCount = 0;

        /// <summary>
        /// ReadFrom and WriteTo must use the same tag numbers, 0 for Switch and 1 for CloseCount,
        /// or a round trip puts values into the wrong fields.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CloseCount = _is.Read(CloseCount, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CloseCount, 1);
        }
    }
    public class AdvertiseItemInfo : Wup.Jce.JceStruct
    {
        public bool Switch { get; set; } = true;
        public string CurDate { get; set; } = "";
        public int CloseCount { get; set; } = 0;
        /// <summary>
        /// This map starts null and is written at tag 3 as it stands; ReadFrom replaces it with
        /// whatever the stream yields for that tag.
        /// </summary>
        public Dictionary<string, AdvertiseRoomInfo>? RoomAdCloseInfoMap;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            Switch = _is.Read(Switch, 0, false);
            CurDate = _is.Read(CurDate, 1, false);
            CloseCount = _is.Read(CloseCount, 2, false);
            // The stream read takes the current map as its template, and the cast assumes it hands
            // back the same dictionary type.
            RoomAdCloseInfoMap = (Dictionary<string, AdvertiseRoomInfo>)_is.Read(RoomAdCloseInfoMap, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(Switch, 0);
            _os.Write(CurDate, 1, true);
            _os.Write(CloseCount, 2);
            _os.Write(RoomAdCloseInfoMap, 3);
        }
    }
    /// <summary>
    /// Three ad slots use tags 0 to 2, and their property initializers make each slot non-null
    /// before any read.
    /// </summary>
    public class AdvertiseConfig : Wup.Jce.JceStruct
    {
        public AdvertiseItemInfo XfqAdvertise { get; set; } = new AdvertiseItemInfo();
        public AdvertiseItemInfo TopBannerAdvertise { get; set; } = new AdvertiseItemInfo();
        public AdvertiseItemInfo SearchAdvertise { get; set; } = new AdvertiseItemInfo();

        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            XfqAdvertise = (AdvertiseItemInfo)ins.Read(XfqAdvertise, 0, false);
            TopBannerAdvertise = (AdvertiseItemInfo)ins.Read(TopBannerAdvertise, 1, false);
            SearchAdvertise = (AdvertiseItemInfo)ins.Read(SearchAdvertise, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(XfqAdvertise, 0);
            ous.Write(TopBannerAdvertise, 1);
            ous.Write(SearchAdvertise, 2);
        }
    }

    /// <summary>
    /// Holds one pre-roll slot at tag 0, using the same per-slot record as AdvertiseConfig.
    /// </summary>
    public class FrequencyConfig : Wup.Jce.JceStruct
    {
        public AdvertiseItemInfo PreRollAdvertise { get; set; } = new AdvertiseItemInfo();

        public override void ReadFrom(Wup.Jce.JceInputStream ins)
        {
            PreRollAdvertise = (AdvertiseItemInfo)ins.Read(PreRollAdvertise, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream ous)
        {
            ous.Write(PreRollAdvertise, 0);
        }
    }
}
