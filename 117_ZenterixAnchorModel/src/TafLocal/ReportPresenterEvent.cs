/*
 * Jce structure carrying one context string at tag 0, read as optional.
 */
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    class ReportPresenterEvent: JceStruct
    {
        public string sContext { get; set; }

        public override void ReadFrom(JceInputStream _is) {
            sContext = _is.Read(sContext, 0, false);
        }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sContext, 0, false);
        }
    }
}
