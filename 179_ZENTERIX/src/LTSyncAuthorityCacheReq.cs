/*
 * Wraps a ModLotteryAuthorityListReq with a source id and a long lOpTS for Jce transport, at tags
 * 0, 1 and 2. ReadFrom and Display follow the same order.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LTSyncAuthorityCacheReq : JceStruct
    {
        private string _sSrcId = "";
        private long _lOpTS;

        public string sSrcId
        {
            get { return _sSrcId; }
            set { _sSrcId = value; }
        }

        /// <summary>
        /// This property is null until a caller sets it or ReadFrom assigns it. WriteTo passes it
        /// to the stream as it stands, under tag 1.
        /// </summary>
        public ModLotteryAuthorityListReq tModReq { get; set; }

        public long lOpTS
        {
            get { return _lOpTS; }
            set { _lOpTS = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sSrcId, 0, false);
        _os.Write(tModReq, 1);
        _os.Write(lOpTS, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        sSrcId = _is.Read(sSrcId, 0, false);
        // The nested struct is read under tag 1 and cast back to ModLotteryAuthorityListReq.
        tModReq = (ModLotteryAuthorityListReq) _is.Read(tModReq, 1, false);
        lOpTS = (long)_is.Read(lOpTS, 2, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(sSrcId, "sSrcId");
        _ds.Display(tModReq, "tModReq");
        _ds.Display(lOpTS, "lOpTS");
    }

    }
}
