/*
 * Holds a string-to-string map of business configuration values and moves it as one field under
 * tag 0 in WriteTo, ReadFrom and Display.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public sealed class BusinesConfigs : JceStruct
    {
        public Dictionary<string, string> vCfg { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {

            _os.Write(this.vCfg, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {

            // The read result is cast back to a string-keyed dictionary of strings.
            this.vCfg = (Dictionary<string, string>)_is.Read(this.vCfg, 0, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.vCfg, "vCfg");
        }
    }
}
