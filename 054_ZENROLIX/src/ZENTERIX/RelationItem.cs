/*
 * Records one relation entry: a long uid, an int relation code, and four int fields named
 * iSubscribeToTime, iSubscribeFromTime, iBlackTime and iModifyTime. The six fields go out and come
 * back as Jce values under tags 0 to 5 in order. All of them start at zero, so any tag missing
 * from the stream reads as 0 on a new instance. RelationListExRsp carries a list of these under
 * its tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RelationItem : JceStruct
    {
        private long _lUid;
        private int _iRelation;
        /// <summary>
        /// The time fields are 32-bit ints, so each one is limited to the range Int32.MinValue to
        /// Int32.MaxValue, both when written and when read.
        /// </summary>
        private int _iSubscribeToTime;
        private int _iSubscribeFromTime;
        private int _iBlackTime;
        private int _iModifyTime;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public int iRelation
        {
            get { return _iRelation; }
            set { _iRelation = value; }
        }

        public int iSubscribeToTime
        {
            get { return _iSubscribeToTime; }
            set { _iSubscribeToTime = value; }
        }

        public int iSubscribeFromTime
        {
            get { return _iSubscribeFromTime; }
            set { _iSubscribeFromTime = value; }
        }

        public int iBlackTime
        {
            get { return _iBlackTime; }
            set { _iBlackTime = value; }
        }

        public int iModifyTime
        {
            get { return _iModifyTime; }
            set { _iModifyTime = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iRelation, 1);
            _os.Write(iSubscribeToTime, 2);
            _os.Write(iSubscribeFromTime, 3);
            _os.Write(iBlackTime, 4);
            _os.Write(iModifyTime, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as the fallback. Reading into a reused item
            // therefore keeps its earlier values for absent tags instead of resetting them to
            // zero.
            lUid = _is.Read(lUid, 0, false);
            iRelation = _is.Read(iRelation, 1, false);
            iSubscribeToTime = _is.Read(iSubscribeToTime, 2, false);
            iSubscribeFromTime = _is.Read(iSubscribeFromTime, 3, false);
            iBlackTime = _is.Read(iBlackTime, 4, false);
            iModifyTime = _is.Read(iModifyTime, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(lUid, "lUid");
            displayer.Display(iRelation, "iRelation");
            displayer.Display(iSubscribeToTime, "iSubscribeToTime");
            displayer.Display(iSubscribeFromTime, "iSubscribeFromTime");
            displayer.Display(iBlackTime, "iBlackTime");
            displayer.Display(iModifyTime, "iModifyTime");
        }
    }
}
