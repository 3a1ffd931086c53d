/*
 * Packs a request made of a UserId struct, a data-type int, an int id, a long id and a video id
 * into Jce tags 0 and 2 to 5; ReadFrom reads those tags back and Display prints each value by
 * name.
 */
using System.Text;
using Wup.Jce;

#nullable disable

namespace LiveMatch
{
    public sealed class GetMatchInfoReq : JceStruct
    {
        /// <summary>
        /// tId has no initializer and is null until set or read.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// Starts at 1 rather than 0, so a request that never sets it still sends 1, and reading a
        /// message without tag 2 keeps 1.
        /// </summary>
        private int _iDataType = 1;

        public int iDataType
        {
            get { return _iDataType; }
            set { _iDataType = value; }
        }

        private int _iMid = 0;

        public int iMid
        {
            get { return _iMid; }
            set { _iMid = value; }
        }

        private long _lUid = 0L;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private long _lVideoId = 0L;

        public long lVideoId
        {
            get { return _lVideoId; }
            set { _lVideoId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            // Tags jump from 0 to 2; values are paired by tag number, so ReadFrom must use 2 here
            // too.
            _os.Write(iDataType, 2);
            _os.Write(iMid, 3);
            _os.Write(lUid, 4);
            _os.Write(lVideoId, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            iDataType = _is.Read(iDataType, 2, false);
            iMid = _is.Read(iMid, 3, false);
            lUid = _is.Read(lUid, 4, false);
            lVideoId = _is.Read(lVideoId, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iDataType, "iDataType");
            _ds.Display(this.iMid, "iMid");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lVideoId, "lVideoId");
        }
    }
}
