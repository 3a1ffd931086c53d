/*
 * Two lists of longs at tags 0 and 1, written, read and displayed under the names vUid and
 * vVolume.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace VelreNex.DraroRia.ToAudience
{
    public class StreamStateInfo : JceStruct
    {
        /// <summary>
        /// Neither list is initialized, so both are null on a fresh instance until ReadFrom runs or
        /// a caller assigns them.
        /// </summary>
        public List<long> vUid { get; set; }

        public List<long> vVolume { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vUid, 0);
            _os.Write((object)vVolume, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vUid = (List<long>)_is.Read(vUid, 0, false);
            vVolume = (List<long>)_is.Read(vVolume, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(vUid, "vUid");
            d.Display(vVolume, "vVolume");
        }
    }
}
