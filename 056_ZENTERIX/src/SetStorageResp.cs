/*
 * Holds only an ExtComm.ExtCommonResponse, written and read on tag 0 of the Wup.Jce tagged format
 * and printed under the name response.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class SetStorageResp : Wup.Jce.JceStruct
    {
        public ExtComm.ExtCommonResponse response { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The read is optional, so a stream lacking tag 0 leaves response unchanged.
            response = (ExtComm.ExtCommonResponse)_is.Read(response, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(response, "response");
        }

    }

}
