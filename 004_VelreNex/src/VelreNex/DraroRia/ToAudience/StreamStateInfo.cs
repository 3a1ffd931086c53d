/*
 * Carries two lists of longs, user ids at tag 0 and volumes at tag 1. Each list is written through
 * the object overload of Write and cast back to List<long> on read. Neither backing field has an
 * initializer, so both lists stay null until they are assigned or decoded. Display prints the two
 * lists under the labels vUid and vVolume.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace VelreNex.DraroRia.ToAudience
{
    /// <summary>
    ///主播语音状态同步消息，直接由do_BroadcastMessage需要的 声音数据消息结构.
    /// </summary>
    public class StreamStateInfo : JceStruct
    {
        private List<long> _vUid;
        private List<long> _vVolume;

        public StreamStateInfo()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)_vUid, 0);
            _os.Write((object)_vVolume, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The two lists are decoded independently, and nothing here checks that they have the
            // same length.
            _vUid = ((List<long>)_is.Read(_vUid, 0, false));
            _vVolume = ((List<long>)_is.Read(_vVolume, 1, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_vUid, "vUid");
            _ds.Display(_vVolume, "vVolume");
        }

        public List<long> vUid
        {
            get
            {
                return _vUid;
            }
            set
            {
                _vUid = value;
            }
        }

        public List<long> vVolume
        {
            get
            {
                return _vVolume;
            }
            set
            {
                _vVolume = value;
            }
        }
    }
}
