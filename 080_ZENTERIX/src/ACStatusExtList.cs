/*
 * Wraps one map from int keys to ACStatusExt records and encodes it as JCE tag 0. Nothing here
 * ties a key to the iStatus inside its record.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACStatusExtList : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to IDictionary selects the map overload of Write, which writes each key and
            // ACStatusExt value in turn.
            _os.Write((System.Collections.IDictionary)this.mapStatus2Info, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads the map as optional. The property stays null on a new object when tag 0 is
            // absent.
            this.mapStatus2Info = (Dictionary<int, ACStatusExt>)_is.Read(this.mapStatus2Info, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.mapStatus2Info, "mapStatus2Info");
        }

        public Dictionary<int, ACStatusExt> mapStatus2Info
        {
            get;
            set;
        }
    }
}
