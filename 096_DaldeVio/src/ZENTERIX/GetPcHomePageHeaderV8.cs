/*
 * Defines a request/response pair, both serialized by numbered Jce tags. The request carries a
 * UserId, a byte list, a string map and a list of int-to-long maps at tags 0 to 3. The response
 * carries two PcRecItem lists, an ActiveEventInfo list, a VideoTopic list and a byte list at tags
 * 0 to 4. In each class, WriteTo, ReadFrom and Display walk the fields in the same order.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcHomePageHeaderV8Req : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public List<byte> vContext { get; set; }

        public Dictionary<string, string> mpExtInfo { get; set; }

        /// <summary>
        /// Each element is its own map from int keys to long values, so the list holds several
        /// separate maps rather than one merged map.
        /// </summary>
        public List<Dictionary<int, long>> vExposureId { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.vContext, 1);
            _os.Write(this.mpExtInfo, 2);
            _os.Write(this.vExposureId, 3);
        }

        /// <summary>
        /// Fields are read back at the tags WriteTo assigned, and every Read passes false as its
        /// last argument.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.vContext = _is.Read<List<byte>>(this.vContext, 1, false);
            this.mpExtInfo = _is.Read<Dictionary<string, string>>(this.mpExtInfo, 2, false);
            this.vExposureId = _is.Read<List<Dictionary<int, long>>>(this.vExposureId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.vContext, "vContext");
            _ds.Display(this.mpExtInfo, "mpExtInfo");
            _ds.Display(this.vExposureId, "vExposureId");
        }
    }

    public sealed class GetPcHomePageHeaderV8Rsp : Wup.Jce.JceStruct
    {
        public List<PcRecItem> vFocusContent { get; set; }

        public List<PcRecItem> vRcmdContent { get; set; }

        public List<ActiveEventInfo> vEvent { get; set; }

        public List<VideoTopic> vHotTopic { get; set; }

        /// <summary>
        /// In the request vContext sits at tag 1, but here the response places it last, at tag 4.
        /// </summary>
        public List<byte> vContext { get; set; }


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vFocusContent, 0);
            _os.Write(this.vRcmdContent, 1);
            _os.Write(this.vEvent, 2);
            _os.Write(this.vHotTopic, 3);
            _os.Write(this.vContext, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vFocusContent = _is.Read<List<PcRecItem>>(this.vFocusContent, 0, false);
            this.vRcmdContent = _is.Read<List<PcRecItem>>(this.vRcmdContent, 1, false);
            this.vEvent = _is.Read<List<ActiveEventInfo>>(this.vEvent, 2, false);
            this.vHotTopic = _is.Read<List<VideoTopic>>(this.vHotTopic, 3, false);
            this.vContext = _is.Read<List<byte>>(this.vContext, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.vFocusContent, "vFocusContent");
            _ds.Display(this.vRcmdContent, "vRcmdContent");
            _ds.Display(this.vEvent, "vEvent");
            _ds.Display(this.vHotTopic, "vHotTopic");
            _ds.Display(this.vContext, "vContext");
        }
    }
}
