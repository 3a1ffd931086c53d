/*
 * Pairs a common response header at tag 0 with an IncrementalUpdateSource at tag 1. Both are
 * optional on read and shown by name in Display.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class GetIncrementalUpdateSourceResp : JceStruct
    {
        public MidExtComm.ExtCommonResponse response { get; set; }

        public IncrementalUpdateSource incrementalUpdateSource { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(incrementalUpdateSource, 1);
        }

        /// <summary>
        /// Absent tags leave the properties unchanged, so on a fresh instance either part can
        /// remain null after reading.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            response = (MidExtComm.ExtCommonResponse)_is.Read(response, 0, false);
            incrementalUpdateSource = (IncrementalUpdateSource)_is.Read(incrementalUpdateSource, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(response, "response");
            _ds.Display(incrementalUpdateSource, "incrementalUpdateSource");

        }
    }
}
