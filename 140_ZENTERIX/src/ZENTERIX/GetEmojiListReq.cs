/*
 * Serializes a request of a UserId, a long and an int at tags 0, 1 and 2. ReadFrom reads the same
 * tags in order as optional, and Display prints each one by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetEmojiListReq : JceStruct
    {
        public UserId tId { get; set; }

        /// <summary>
        /// Both numeric fields default to 0 until they are assigned or read.
        /// </summary>
        private long _lPid = 0L;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private int _iFromType = 0;
        public int iFromType
        {
            get { return _iFromType; }
            set { _iFromType = value; }
        }

        /// <summary>
        /// Fields are written in ascending tag order, matching the order in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iFromType, 2);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iFromType = _is.Read(iFromType, 2, false);
        }
        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iFromType, "iFromType");
        }
    }
}
