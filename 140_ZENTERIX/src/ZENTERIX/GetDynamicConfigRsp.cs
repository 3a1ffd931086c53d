/*
 * Carries a single string-to-string config map at tag 0 through WriteTo, ReadFrom and Display.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetDynamicConfigRsp : JceStruct
    {
        public Dictionary<string, string> mpConfig { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to IDictionary makes Write take its map overload.
            _os.Write((System.Collections.IDictionary) mpConfig, 0);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            // The result of Read is cast back to the Dictionary type.
            mpConfig = (Dictionary<string, string>) _is.Read(mpConfig, 0, false);
        }
        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mpConfig, "mpConfig");
        }
    }
}
