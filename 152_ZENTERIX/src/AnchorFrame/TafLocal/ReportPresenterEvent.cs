/*
 * Internal Jce struct wrapping a single string, sContext, written at tag 0 and read back as
 * optional.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    internal class ReportPresenterEvent : JceStruct
    {
        public string sContext { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            this.sContext = _is.Read(this.sContext, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sContext, 0, false);
        }
    }
}
