/*
 * Holds two long ids and a DecorationInfoRsp and maps them to Jce tags 0, 1 and 2 for writing,
 * reading and a debug text dump.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MultiAudioRoomEnterMsg : JceStruct
    {
        private long _lUid;
        private long _lPid;
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        public long lPid { get { return _lPid; } set { _lPid = value; } }
        public DecorationInfoRsp tDecorationInfo { get; set; }
        /// <summary>
        /// Tag numbers here must match those in ReadFrom, or round-tripped fields land in the wrong
        /// members.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(tDecorationInfo, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The false argument makes each tag optional, so an absent tag returns the value
            // passed in and the field keeps its current contents.
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            tDecorationInfo = (DecorationInfoRsp)_is.Read(tDecorationInfo, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _jd = new JceDisplayer(_os, _level);
            _jd.Display(lUid, "Uid");
            _jd.Display(lPid, "lPid");
            _jd.Display(tDecorationInfo, "tDecorationInfo");
        }
    }
}
