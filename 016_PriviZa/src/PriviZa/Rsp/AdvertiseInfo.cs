/*
 * Describes one ad for the Rsp message types: identity and image strings, display text, template
 * and timing numbers, a landing target, slot data, platform and ecpm, mapped to JCE tags 0 to 23.
 * The banner, offline, pre-roll, search, TrBox task and Xfq messages nest it directly, and
 * SmallWindmillMsg nests it in each list entry. ReadFrom and WriteTo walk the tags in the same
 * ascending order, which differs from the declaration order in places.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseInfo : JceStruct
    {
        public string Id { get; set; } = "";

        public string ImageUrl { get; set; } = "";

        public string IconUrl { get; set; } = "";

        public string Title { get; set; } = "";

        /// <summary>
        /// Brand is declared after Title but uses tag 18, so tag numbers, not declaration order,
        /// set the wire layout.
        /// </summary>
        public string Brand { get; set; } = "";

        /// <summary>
        /// Description is the only string here with a non-empty default, which a new instance keeps
        /// when ReadFrom finds no tag 4.
        /// </summary>
        public string Description { get; set; } = "不容错过，邀您体验";

        public string ActionTxt { get; set; } = "";

        public string TraceId { get; set; } = "";

        public int TemplateId { get; set; }

        /// <summary>
        /// Tags uses tag 9 and ShowSec uses tag 8, the reverse of their declaration order.
        /// </summary>
        public string Tags { get; set; } = "";

        public int ShowSec { get; set; }

        /// <summary>
        /// ElementId and RoomPid are long and use the 64-bit overloads at tags 10 and 11.
        /// </summary>
        public long ElementId { get; set; }

        public long RoomPid { get; set; }

        public string ServerContext { get; set; } = "";

        public EAdLandingType LandingType { get; set; }

        public string LandingUrl { get; set; } = "";

        public string SlotCode { get; set; } = "";

        public int SlotCnt { get; set; }

        public string AdEnvReqUniqId { get; set; } = "";

        /// <summary>
        /// adExtCommonInfo has no initializer, so unlike the strings it is null until assigned or
        /// read.
        /// </summary>
        public List<byte> adExtCommonInfo { get; set; }

        public int ImageMaterialShowRatio { get; set; }

        public int AdPlatform { get; set; }

        public string AdvUuid { get; set; } = "";

        public int AdvEcpm { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            Id = ins.Read(Id, 0, false);
            ImageUrl = ins.Read(ImageUrl, 1, false);
            IconUrl = ins.Read(IconUrl, 2, false);
            Title = ins.Read(Title, 3, false);
            Description = ins.Read(Description, 4, false);
            ActionTxt = ins.Read(ActionTxt, 5, false);
            TraceId = ins.Read(TraceId, 6, false);
            TemplateId = ins.Read(TemplateId, 7, false);
            ShowSec = ins.Read(ShowSec, 8, false);
            Tags = ins.Read(Tags, 9, false);
            ElementId = ins.Read(ElementId, 10, false);
            RoomPid = ins.Read(RoomPid, 11, false);
            ServerContext = ins.Read(ServerContext, 12, false);
            // The enum is cast to int to use the int Read overload and then cast back, so any int
            // received is stored, whether or not EAdLandingType names it.
            LandingType = (EAdLandingType)ins.Read((int)LandingType, 13, false);
            LandingUrl = ins.Read(LandingUrl, 14, false);
            SlotCode = ins.Read(SlotCode, 15, false);
            SlotCnt = ins.Read(SlotCnt, 16, false);
            AdEnvReqUniqId = ins.Read(AdEnvReqUniqId, 17, false);
            Brand = ins.Read(Brand, 18, false);
            adExtCommonInfo = (List<byte>)ins.Read(adExtCommonInfo, 19, false);
            ImageMaterialShowRatio = ins.Read(ImageMaterialShowRatio, 20, false);
            AdPlatform = ins.Read(AdPlatform, 21, false);
            AdvUuid = ins.Read(AdvUuid, 22, false);
            AdvEcpm = ins.Read(AdvEcpm, 23, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Id, 0, true);
            ous.Write(ImageUrl, 1, true);
            ous.Write(IconUrl, 2, true);
            ous.Write(Title, 3, true);
            ous.Write(Description, 4, true);
            ous.Write(ActionTxt, 5, true);
            ous.Write(TraceId, 6, true);
            ous.Write(TemplateId, 7);
            ous.Write(ShowSec, 8);
            ous.Write(Tags, 9, true);
            ous.Write(ElementId, 10);
            ous.Write(RoomPid, 11);
            ous.Write(ServerContext, 12, true);
            ous.Write((int)LandingType, 13);
            ous.Write(LandingUrl, 14, true);
            ous.Write(SlotCode, 15, true);
            ous.Write(SlotCnt, 16);
            ous.Write(AdEnvReqUniqId, 17, true);
            ous.Write(Brand, 18, true);
            ous.Write(adExtCommonInfo, 19);
            ous.Write(ImageMaterialShowRatio, 20);
            ous.Write(AdPlatform, 21);
            ous.Write(AdvUuid, 22, true);
            ous.Write(AdvEcpm, 23);
        }
    }
}
