/*
 * Carries one trace-id string through Jce: WriteTo stores sAdvTraceId at tag 0, ReadFrom restores
 * it from the same tag, and Display prints it labelled by name.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class AdvFirstRenderFrameInfo : JceStruct
    {
        public string sAdvTraceId
        {
            get
            {
                return _sAdvTraceId;
            }
            set
            {
                _sAdvTraceId = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAdvTraceId, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The field's current value is the fallback when Read is asked for tag 0, which is
            // optional here.
            sAdvTraceId = _is.Read(sAdvTraceId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sAdvTraceId, "sAdvTraceId");
        }

        private string _sAdvTraceId = "";
    }
}
