/*
 * Serializes the open-screen config map and last play time as a JCE struct, writing the map under
 * tag 0 and the time under tag 1. ReadFrom reads the same tags as optional fields, so both methods
 * must keep these numbers in step.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.HomePageEx2.Model
{
    public class OpenScreenConfig : JceStruct
    {
        public Dictionary<long, OpenScreenItem> mpOpenScreenConfigs { get; set; }
        public long lLastPlayTime { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mpOpenScreenConfigs, 0);
            _os.Write(lLastPlayTime, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            mpOpenScreenConfigs = (Dictionary<long, OpenScreenItem>)_is.Read(mpOpenScreenConfigs, 0, false);
            lLastPlayTime = _is.Read(lLastPlayTime, 1, false);
        }
    }
}
