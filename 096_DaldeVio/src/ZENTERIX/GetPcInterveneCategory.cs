/*
 * Defines a request holding a UserId and a response holding two int-keyed maps, one to
 * CategoryInfo and one to PcSectionInfo, plus a long value. Everything is serialized by Jce tags 0
 * to 2, and WriteTo, ReadFrom and Display each walk the fields in tag order.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcInterveneCategoryReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }
    }

    public sealed class GetPcInterveneCategoryRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Keys are int values and each maps to one CategoryInfo. Being a Dictionary, it holds each
        /// key at most once.
        /// </summary>
        public Dictionary<int, CategoryInfo> mpPos2Category { get; set; }

        public Dictionary<int, PcSectionInfo> mpPos2PcSesction { get; set; }

        /// <summary>
        /// The backing field for lNow starts at zero and keeps that value until it is set or read
        /// from tag 2.
        /// </summary>
        private long _lNow = 0;

        public long lNow
        {
            get => _lNow;
            set => _lNow = value;
        }


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.mpPos2Category, 0);
            _os.Write(this.mpPos2PcSesction, 1);
            _os.Write(this.lNow, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.mpPos2Category = _is.Read<Dictionary<int, CategoryInfo>>(this.mpPos2Category, 0, false);
            this.mpPos2PcSesction = _is.Read<Dictionary<int, PcSectionInfo>>(this.mpPos2PcSesction, 1, false);
            this.lNow = _is.Read(this.lNow, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.mpPos2Category, "mpPos2Category");
            _ds.Display(this.mpPos2PcSesction, "mpPos2PcSesction");
            _ds.Display(this.lNow, "lNow");
        }
    }
}
