/*
 * Carries a list of string keys, written and read as one string list under tag 0.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public sealed class GetBusinesConfigs : JceStruct
    {
        /// <summary>
        /// Keys keep their list order, and duplicates are not removed here.
        /// </summary>
        public List<string> vKey { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {

            _os.Write(this.vKey, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {

            this.vKey = (List<string>)_is.Read(this.vKey, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.vKey, "vKey");
        }
    }
}
