/*
 * Sends a UserId at tag 0 and a string-to-string parameter map at tag 1. It reads both back as
 * optional tags and displays them by name.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetDynamicConfigReq : JceStruct
    {
        public UserId tId { get; set; }

        public Dictionary<string, string> mpParams { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            // The IDictionary cast picks the map overload of Write.
            _os.Write((System.Collections.IDictionary) mpParams, 1);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            // Read yields object, so the map is cast back to its concrete Dictionary type.
            mpParams = (Dictionary<string, string>) _is.Read(mpParams, 1, false);
        }
        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(mpParams, "mpParams");
        }
    }
}
