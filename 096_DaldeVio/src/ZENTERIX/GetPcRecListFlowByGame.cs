/*
 * Defines a request and response for a paged list of PcRecItem entries, both serialized by
 * numbered Jce tags. The request carries a UserId, a game id, a filter tag string, a byte context,
 * an int, a string map, a page number and two lists of int-to-long maps. The response returns the
 * items, a byte context, two integers and a long total. In each class, WriteTo, ReadFrom and
 * Display process the fields in the same order with the same tags.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcRecListFlowByGameReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public int iGameId { get; set; } = 0;

        /// <summary>
        /// Starts as an empty string rather than null. The list and map fields in this request have
        /// no initializer and start null.
        /// </summary>
        public string sFilterTagId { get; set; } = "";

        public List<byte> vContext { get; set; }

        public int iIpStack { get; set; } = 0;

        public Dictionary<string, string> mpExtInfo { get; set; }

        public int iPage { get; set; } = 0;

        public List<Dictionary<int, long>> vExposureId { get; set; }

        public List<Dictionary<int, long>> vTopExposureId { get; set; }

        /// <summary>
        /// Tags run from 0 to 3 and then from 5 to 9. Tag 4 is neither written nor read by this
        /// class, so the field after vContext goes out at tag 5.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iGameId, 1);
            // This is the only Write call in the file that passes a third argument, true,
            // alongside the value and tag.
            _os.Write(this.sFilterTagId, 2, true);
            _os.Write(this.vContext, 3);
            _os.Write(this.iIpStack, 5);
            _os.Write(this.mpExtInfo, 6);
            _os.Write(this.iPage, 7);
            _os.Write(this.vExposureId, 8);
            _os.Write(this.vTopExposureId, 9);
        }

        /// <summary>
        /// Each field is read at the tag WriteTo gave it, including the skip from 3 to 5. Changing
        /// one side without the other would shift values into the wrong fields.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.sFilterTagId = _is.Read(this.sFilterTagId, 2, false);
            this.vContext = _is.Read<List<byte>>(this.vContext, 3, false);
            this.iIpStack = _is.Read(this.iIpStack, 5, false);
            this.mpExtInfo = _is.Read<Dictionary<string, string>>(this.mpExtInfo, 6, false);
            this.iPage = _is.Read(this.iPage, 7, false);
            this.vExposureId = _is.Read<List<Dictionary<int, long>>>(this.vExposureId, 8, false);
            this.vTopExposureId = _is.Read<List<Dictionary<int, long>>>(this.vTopExposureId, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.sFilterTagId, "sFilterTagId");
            _ds.Display(this.vContext, "vContext");
            _ds.Display(this.iIpStack, "iIpStack");
            _ds.Display(this.mpExtInfo, "mpExtInfo");
            _ds.Display(this.iPage, "iPage");
            _ds.Display(this.vExposureId, "vExposureId");
            _ds.Display(this.vTopExposureId, "vTopExposureId");
        }
    }

    public sealed class GetPcRecListFlowByGameRsp : Wup.Jce.JceStruct
    {
        public List<PcRecItem> vItems { get; set; }

        public List<byte> vContext { get; set; }

        private int _iHasMore = 0;

        public int iHasMore
        {
            get => _iHasMore;
            set => _iHasMore = value;
        }

        /// <summary>
        /// Like iHasMore and lTotalLive, iMaxPage has a backing field set to zero, so each reads 0
        /// on a fresh response.
        /// </summary>
        private int _iMaxPage = 0;

        public int iMaxPage
        {
            get => _iMaxPage;
            set => _iMaxPage = value;
        }

        private long _lTotalLive = 0;

        public long lTotalLive
        {
            get => _lTotalLive;
            set => _lTotalLive = value;
        }


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vItems, 0);
            _os.Write(this.vContext, 1);
            _os.Write(this.iHasMore, 2);
            _os.Write(this.iMaxPage, 3);
            _os.Write(this.lTotalLive, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vItems = _is.Read<List<PcRecItem>>(this.vItems, 0, false);
            this.vContext = _is.Read<List<byte>>(this.vContext, 1, false);
            this.iHasMore = _is.Read(this.iHasMore, 2, false);
            this.iMaxPage = _is.Read(this.iMaxPage, 3, false);
            this.lTotalLive = _is.Read(this.lTotalLive, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vItems, "vItems");
            _ds.Display(this.vContext, "vContext");
            _ds.Display(this.iHasMore, "iHasMore");
            _ds.Display(this.iMaxPage, "iMaxPage");
            _ds.Display(this.lTotalLive, "lTotalLive");
        }
    }
}
