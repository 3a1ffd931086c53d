/*
 * Carries a response serialized under Jce tags 0 to 10 in property order: a CacheInfo, two ids, a
 * list of int dates, a list of MatchScheduleInfo entries, a time range, the string sNextId and
 * three counters. ReadFrom reads the same tags back, casting the list results to their concrete
 * types, and Display prints each value by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

#nullable disable

namespace LiveMatch
{
    public sealed class GetMatchScheduleListResp : JceStruct
    {
        public LiveBase.CacheInfo tCacheInfo { get; set; }

        private int _iMid = 0;

        public int iMid
        {
            get { return _iMid; }
            set { _iMid = value; }
        }

        private int _iTeamId = 0;

        public int iTeamId
        {
            get { return _iTeamId; }
            set { _iTeamId = value; }
        }

        /// <summary>
        /// Neither list has an initializer; both stay null until assigned or filled by ReadFrom.
        /// </summary>
        public List<int> vDate { get; set; }

        public List<MatchScheduleInfo> vSchedule { get; set; }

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

        private string _sNextId = "";

        public string sNextId
        {
            get { return _sNextId; }
            set { _sNextId = value; }
        }

        private int _iHasMore = 0;

        public int iHasMore
        {
            get { return _iHasMore; }
            set { _iHasMore = value; }
        }

        /// <summary>
        /// Defaults to 10, not 0: a new instance sends 10 under tag 9, and a read that finds no tag
        /// 9 keeps 10.
        /// </summary>
        private int _iPageSize = 10;

        public int iPageSize
        {
            get { return _iPageSize; }
            set { _iPageSize = value; }
        }

        private int _iTotal = 0;

        public int iTotal
        {
            get { return _iTotal; }
            set { _iTotal = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tCacheInfo, 0);
            _os.Write(iMid, 1);
            _os.Write(iTeamId, 2);
            // The object cast decides at compile time which Write overload receives each list.
            _os.Write((object)vDate, 3);
            _os.Write((object)vSchedule, 4);
            _os.Write(iStartTime, 5);
            _os.Write(iEndTime, 6);
            // Like every string in these messages, sNextId is written with the extra true argument
            // to Write.
            _os.Write(sNextId, 7, true);
            _os.Write(iHasMore, 8);
            _os.Write(iPageSize, 9);
            _os.Write(iTotal, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tCacheInfo = (LiveBase.CacheInfo)_is.Read(tCacheInfo, 0, false);
            iMid = _is.Read(iMid, 1, false);
            iTeamId = _is.Read(iTeamId, 2, false);
            // The results are cast back to the declared list types; a non-null value of another
            // type would make the cast throw InvalidCastException.
            vDate = (List<int>)_is.Read(vDate, 3, false);
            vSchedule = (List<MatchScheduleInfo>)_is.Read(vSchedule, 4, false);
            iStartTime = _is.Read(iStartTime, 5, false);
            iEndTime = _is.Read(iEndTime, 6, false);
            sNextId = (string)_is.Read(sNextId, 7, false);
            iHasMore = _is.Read(iHasMore, 8, false);
            iPageSize = _is.Read(iPageSize, 9, false);
            iTotal = _is.Read(iTotal, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tCacheInfo, "tCacheInfo");
            _ds.Display(this.iMid, "iMid");
            _ds.Display(this.iTeamId, "iTeamId");
            _ds.Display(this.vDate, "vDate");
            _ds.Display(this.vSchedule, "vSchedule");
            _ds.Display(this.iStartTime, "iStartTime");
            _ds.Display(this.iEndTime, "iEndTime");
            _ds.Display(this.sNextId, "sNextId");
            _ds.Display(this.iHasMore, "iHasMore");
            _ds.Display(this.iPageSize, "iPageSize");
            _ds.Display(this.iTotal, "iTotal");
        }
    }
}
