/*
 * Jce-serializable request wrapping one GetLivingInfoReq at tag 0 in WriteTo, ReadFrom and
 * Display.
 */
using Wup.Jce;

using ZENTERIX;

namespace DaldeVio.Taf.ZENTERIX
{
    public sealed class GetPcLivingInfoReq : JceStruct
    {
        public GetLivingInfoReq tLivingInfoReq { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tLivingInfoReq, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read as not required; the current value is passed in and the result cast back.
            this.tLivingInfoReq = (GetLivingInfoReq)_is.Read(this.tLivingInfoReq, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tLivingInfoReq, "tLivingInfoReq");
        }
    }
}
