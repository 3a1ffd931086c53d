/*
 * Describes one relation entry: a uid, a relation code and four time values for subscribe-to,
 * subscribe-from, blacklisting and last change. WriteTo and ReadFrom map the six fields onto Jce
 * tags 0 to 5 in declaration order, and Display lists them under their property names.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class RelationItem : JceStruct
    {
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        private long _lUid = 0L;

        /// <summary>
        /// iRelation is a bare int. No codes are defined or checked in this class, so any value
        /// round-trips.
        /// </summary>
        public int iRelation { get { return _iRelation; } set { _iRelation = value; } }
        private int _iRelation = 0;

        /// <summary>
        /// The four time fields are 32-bit ints that start at 0. A reader also sees 0 when the tag
        /// was absent, so 0 cannot separate an unset time from one that was not sent.
        /// </summary>
        public int iSubscribeToTime { get { return _iSubscribeToTime; } set { _iSubscribeToTime = value; } }
        private int _iSubscribeToTime = 0;

        public int iSubscribeFromTime { get { return _iSubscribeFromTime; } set { _iSubscribeFromTime = value; } }
        private int _iSubscribeFromTime = 0;

        public int iBlackTime { get { return _iBlackTime; } set { _iBlackTime = value; } }
        private int _iBlackTime = 0;

        public int iModifyTime { get { return _iModifyTime; } set { _iModifyTime = value; } }
        private int _iModifyTime = 0;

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
            // Every read is optional and uses the same tag as WriteTo. A missing tag leaves that
            // property at its current value.
            lUid = _is.Read(lUid, 0, false);
            iRelation = _is.Read(iRelation, 1, false);
            iSubscribeToTime = _is.Read(iSubscribeToTime, 2, false);
            iSubscribeFromTime = _is.Read(iSubscribeFromTime, 3, false);
            iBlackTime = _is.Read(iBlackTime, 4, false);
            iModifyTime = _is.Read(iModifyTime, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iRelation, "iRelation");
            _ds.Display(this.iSubscribeToTime, "iSubscribeToTime");
            _ds.Display(this.iSubscribeFromTime, "iSubscribeFromTime");
            _ds.Display(this.iBlackTime, "iBlackTime");
            _ds.Display(this.iModifyTime, "iModifyTime");
        }
    }
}
