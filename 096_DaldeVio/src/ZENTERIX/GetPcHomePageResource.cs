/*
 * Defines a request that carries only a UserId and a response that carries a focus module
 * resource, a list of open-screen module resources and a long server time value. Both are
 * serialized by numbered Jce tags. WriteTo, ReadFrom and Display handle the fields in the same
 * order and with the same tag numbers.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class GetPcHomePageResourceReq : Wup.Jce.JceStruct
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

    public sealed class GetPcHomePageResourceRsp : Wup.Jce.JceStruct
    {
        public PcHomePageFocusModuleRes tFocusRes { get; set; }

        public List<PcHomePageOpenScreenModuleRes> vOpenScreenRes { get; set; }

        /// <summary>
        /// Starts at zero, so a fresh response reports 0 for lServerCurrentTime until it is set or
        /// read from tag 2.
        /// </summary>
        private long _lServerCurrentTime = 0;

        public long lServerCurrentTime
        {
            get => _lServerCurrentTime;
            set => _lServerCurrentTime = value;
        }


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tFocusRes, 0);
            _os.Write(this.vOpenScreenRes, 1);
            _os.Write(this.lServerCurrentTime, 2);
        }

        /// <summary>
        /// tFocusRes is a single nested struct at tag 0, not a list. vOpenScreenRes at tag 1 is a
        /// list. Both are rebuilt through the generic Read.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tFocusRes = _is.Read<PcHomePageFocusModuleRes>(this.tFocusRes, 0, false);
            this.vOpenScreenRes = _is.Read<List<PcHomePageOpenScreenModuleRes>>(this.vOpenScreenRes, 1, false);
            this.lServerCurrentTime = _is.Read(this.lServerCurrentTime, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tFocusRes, "tFocusRes");
            _ds.Display(this.vOpenScreenRes, "vOpenScreenRes");
            _ds.Display(this.lServerCurrentTime, "lServerCurrentTime");
        }
    }
}
