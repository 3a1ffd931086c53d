/*
 * Collects a request's parameters and serializes them under consecutive Jce tags 0 to 12: a
 * UserId, a platform int, a type, two ids, a team id, a sort value, the string sNextId, a start
 * and end time, a date and two int switches. ReadFrom decodes the same tags into the same
 * properties, and Display prints each value with its name. All three methods list the fields in
 * tag order, so a new field needs the same new tag in both WriteTo and ReadFrom.
 */
using System.Text;
using Wup.Jce;

#nullable disable

namespace LiveMatch
{
    public sealed class GetMatchScheduleListReq : JceStruct
    {
        /// <summary>
        /// tId has no initializer and is null until set or read.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// An auto-property rather than a field-backed one; it starts at the int default 0, the
        /// same as the explicit zeros below.
        /// </summary>
        public int ePlatform { get; set; }

        private int _iType = 0;

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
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

        private int _iTeamId = 0;

        public int iTeamId
        {
            get { return _iTeamId; }
            set { _iTeamId = value; }
        }

        /// <summary>
        /// Defaults to 1, so unless set this request sends 1 under tag 6, and a read that finds no
        /// tag 6 keeps 1.
        /// </summary>
        private int _iSort = 1;

        public int iSort
        {
            get { return _iSort; }
            set { _iSort = value; }
        }

        private string _sNextId = "";

        public string sNextId
        {
            get { return _sNextId; }
            set { _sNextId = value; }
        }

        private int _iStartTime = 0;

        public int iStartTime
        {
            get { return _iStartTime; }
            set { _iStartTime = value; }
        }

        private int _iEndTime = 0;

        public int iEndTime
        {
            get { return _iEndTime; }
            set { _iEndTime = value; }
        }

        private int _iDate = 0;

        public int iDate
        {
            get { return _iDate; }
            set { _iDate = value; }
        }

        /// <summary>
        /// This and iIsNeedVideoInfo are ints, not bools, and are written as ints under tags 11 and
        /// 12.
        /// </summary>
        private int _iIsNeedDate = 0;

        public int iIsNeedDate
        {
            get { return _iIsNeedDate; }
            set { _iIsNeedDate = value; }
        }

        private int _iIsNeedVideoInfo = 0;

        public int iIsNeedVideoInfo
        {
            get { return _iIsNeedVideoInfo; }
            set { _iIsNeedVideoInfo = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(ePlatform, 1);
            _os.Write(iType, 2);
            _os.Write(iMid, 3);
            _os.Write(lUid, 4);
            _os.Write(iTeamId, 5);
            _os.Write(iSort, 6);
            _os.Write(sNextId, 7, true);
            _os.Write(iStartTime, 8);
            _os.Write(iEndTime, 9);
            _os.Write(iDate, 10);
            _os.Write(iIsNeedDate, 11);
            _os.Write(iIsNeedVideoInfo, 12);
        }

        /// <summary>
        /// Each read is optional and gets the current value as its fallback. For example, decoding
        /// a message that has only tags 0 to 5 into a new instance leaves iSort at 1 and sNextId
        /// empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            ePlatform = _is.Read(ePlatform, 1, false);
            iType = _is.Read(iType, 2, false);
            iMid = _is.Read(iMid, 3, false);
            lUid = _is.Read(lUid, 4, false);
            iTeamId = _is.Read(iTeamId, 5, false);
            iSort = _is.Read(iSort, 6, false);
            sNextId = (string)_is.Read(sNextId, 7, false);
            iStartTime = _is.Read(iStartTime, 8, false);
            iEndTime = _is.Read(iEndTime, 9, false);
            iDate = _is.Read(iDate, 10, false);
            iIsNeedDate = _is.Read(iIsNeedDate, 11, false);
            iIsNeedVideoInfo = _is.Read(iIsNeedVideoInfo, 12, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.ePlatform, "ePlatform");
            _ds.Display(this.iType, "iType");
            _ds.Display(this.iMid, "iMid");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iTeamId, "iTeamId");
            _ds.Display(this.iSort, "iSort");
            _ds.Display(this.sNextId, "sNextId");
            _ds.Display(this.iStartTime, "iStartTime");
            _ds.Display(this.iEndTime, "iEndTime");
            _ds.Display(this.iDate, "iDate");
            _ds.Display(this.iIsNeedDate, "iIsNeedDate");
            _ds.Display(this.iIsNeedVideoInfo, "iIsNeedVideoInfo");
        }
    }
}
