/*
 * Defines a request and a response, both serialized field by field with numbered Jce tags. The
 * request sends a UserId, a game id, a byte context, an int, a string map and a list of
 * int-to-long maps. The response returns banner lists, PcRecItem entries, two byte lists, filter
 * tags, a card-line count, a collection module, entrance items and game launchers. Each class's
 * WriteTo, ReadFrom and Display follow one fixed field order.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcRecListHeaderByGameReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public int iGameId { get; set; } = 0;

        public List<byte> vContext { get; set; }

        public int iIpStack { get; set; } = 0;

        public Dictionary<string, string> mpExtInfo { get; set; }

        public List<Dictionary<int, long>> vExposureId { get; set; }

        /// <summary>
        /// Tags go 0, 1, 2 and then 4, 5, 6. Tag 3 is skipped on both the write side and the read
        /// side, so iIpStack goes out at tag 4.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iGameId, 1);
            _os.Write(this.vContext, 2);
            _os.Write(this.iIpStack, 4);
            _os.Write(this.mpExtInfo, 5);
            _os.Write(this.vExposureId, 6);
        }

        /// <summary>
        /// Each Read repeats the tag of the matching Write, including the jump from 2 to 4.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.vContext = _is.Read<List<byte>>(this.vContext, 2, false);
            this.iIpStack = _is.Read(this.iIpStack, 4, false);
            this.mpExtInfo = _is.Read<Dictionary<string, string>>(this.mpExtInfo, 5, false);
            this.vExposureId = _is.Read<List<Dictionary<int, long>>>(this.vExposureId, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.vContext, "vContext");
            _ds.Display(this.iIpStack, "iIpStack");
            _ds.Display(this.mpExtInfo, "mpExtInfo");
            _ds.Display(this.vExposureId, "vExposureId");
        }
    }

    public sealed class GetPcRecListHeaderByGameRsp : Wup.Jce.JceStruct
    {
        public List<BannerItem> vBanners { get; set; }

        public List<byte> vContext { get; set; }

        public List<PcRecItem> vItems { get; set; }

        /// <summary>
        /// Like vContext, vACMasterList is a raw byte list, not a list of structs.
        /// </summary>
        public List<byte> vACMasterList { get; set; }

        public List<FilterTag> vChildFilterTags { get; set; }

        /// <summary>
        /// The backing field starts at zero, so iCardShowLine reads 0 until it is set or read from
        /// tag 5.
        /// </summary>
        private int _iCardShowLine = 0;

        public int iCardShowLine
        {
            get => _iCardShowLine;
            set => _iCardShowLine = value;
        }

        /// <summary>
        /// A single nested struct rather than a list. It sits at tag 7, right after iCardShowLine
        /// at tag 5.
        /// </summary>
        public PcCollectionModule tCollectionModule { get; set; }

        public List<PcBannerItem> vPcBanner { get; set; }

        public List<PcKingKongEntrance> vKingKongEntrance { get; set; }

        public List<PcGameLauncher> vGameLauncher { get; set; }


        /// <summary>
        /// Tag 5 is followed directly by tag 7, because tag 6 is not used by this class.
        /// vGameLauncher ends the sequence at tag 10.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vBanners, 0);
            _os.Write(this.vContext, 1);
            _os.Write(this.vItems, 2);
            _os.Write(this.vACMasterList, 3);
            _os.Write(this.vChildFilterTags, 4);
            _os.Write(this.iCardShowLine, 5);
            _os.Write(this.tCollectionModule, 7);
            _os.Write(this.vPcBanner, 8);
            _os.Write(this.vKingKongEntrance, 9);
            _os.Write(this.vGameLauncher, 10);
        }

        /// <summary>
        /// All ten fields are read back at the same tags, with tag 6 skipped as in WriteTo.
        /// vBanners holds BannerItem while vPcBanner at tag 8 holds PcBannerItem, so the two banner
        /// lists use different element types.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vBanners = _is.Read<List<BannerItem>>(this.vBanners, 0, false);
            this.vContext = _is.Read<List<byte>>(this.vContext, 1, false);
            this.vItems = _is.Read<List<PcRecItem>>(this.vItems, 2, false);
            this.vACMasterList = _is.Read<List<byte>>(this.vACMasterList, 3, false);
            this.vChildFilterTags = _is.Read<List<FilterTag>>(this.vChildFilterTags, 4, false);
            this.iCardShowLine = _is.Read(this.iCardShowLine, 5, false);
            this.tCollectionModule = _is.Read<PcCollectionModule>(this.tCollectionModule, 7, false);
            this.vPcBanner = _is.Read<List<PcBannerItem>>(this.vPcBanner, 8, false);
            this.vKingKongEntrance = _is.Read<List<PcKingKongEntrance>>(this.vKingKongEntrance, 9, false);
            this.vGameLauncher = _is.Read<List<PcGameLauncher>>(this.vGameLauncher, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vBanners, "vBanners");
            _ds.Display(this.vContext, "vContext");
            _ds.Display(this.vItems, "vItems");
            _ds.Display(this.vACMasterList, "vACMasterList");
            _ds.Display(this.vChildFilterTags, "vChildFilterTags");
            _ds.Display(this.iCardShowLine, "iCardShowLine");
            _ds.Display(this.tCollectionModule, "tCollectionModule");
            _ds.Display(this.vPcBanner, "vPcBanner");
            _ds.Display(this.vKingKongEntrance, "vKingKongEntrance");
            _ds.Display(this.vGameLauncher, "vGameLauncher");
        }
    }
}
