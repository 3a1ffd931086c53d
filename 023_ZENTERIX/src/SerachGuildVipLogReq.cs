/*
 * Holds seven request fields (a UserId, four longs and two ints) and converts them to and from the
 * JCE tagged binary format. WriteTo emits each property under a fixed numeric tag from 0 to 6.
 * ReadFrom reads the same tags back in the same ascending order. Display writes a labelled text
 * dump of every field into a StringBuilder.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SerachGuildVipLogReq : JceStruct
    {
        /// <summary>
        /// tId has no initializer, so it is null on a new instance until it is set or read from a
        /// stream.
        /// </summary>
        public UserId tId { get; set; } 
        private long _lGuildId;
        public long lGuildId
        {
            get { return _lGuildId; }
            set { _lGuildId = value;}
        }
        private long _lMatchUid;
        public long lMatchUid
        {
            get { return _lMatchUid; }
            set { _lMatchUid = value;}
        }
        private long _lBeginTime;
        public long lBeginTime
        {
            get { return _lBeginTime; }
            set { _lBeginTime = value;}
        }
        private long _lEndTime;
        public long lEndTime
        {
            get { return _lEndTime; }
            set { _lEndTime = value;}
        }
        private int _iSize;
        public int iSize
        {
            get { return _iSize; }
            set { _iSize = value;}
        }
        private int _iPage;
        public int iPage
        {
            get { return _iPage; }
            set { _iPage = value;}
        }
        /// <summary>
        /// The tag numbers, not the property names, identify each field on the wire. ReadFrom uses
        /// the same numbers, so a changed tag breaks exchange with any peer built against the old
        /// layout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lGuildId, 1);
            _os.Write(lMatchUid, 2);
            _os.Write(lBeginTime, 3);
            _os.Write(lEndTime, 4);
            _os.Write(iSize, 5);
            _os.Write(iPage, 6);
        }
        /// <summary>
        /// Each read passes in the current value along with false, so a tag absent from the input
        /// leaves that property unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = _is.Read(tId, 0, false);
            lGuildId = _is.Read(lGuildId, 1, false);
            lMatchUid = _is.Read(lMatchUid, 2, false);
            lBeginTime = _is.Read(lBeginTime, 3, false);
            lEndTime = _is.Read(lEndTime, 4, false);
            iSize = _is.Read(iSize, 5, false);
            iPage = _is.Read(iPage, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lGuildId, "lGuildId");
            _ds.Display(lMatchUid, "lMatchUid");
            _ds.Display(lBeginTime, "lBeginTime");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(iSize, "iSize");
            _ds.Display(iPage, "iPage");
        }
    }
}
