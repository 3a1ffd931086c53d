using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for a presenter's week-star ranking of a prop.
    /// </summary>
    public sealed class PrensenterRankingReq : JceStruct
    {
        public UserId tUserId
        {
            get; set;
        }

        private long _lPresenterId = 0;

        public long lPresenterId
        {
            get { return _lPresenterId; }
            set { _lPresenterId = value; }
        }

        private long _lPropsId = 0;

        public long lPropsId
        {
            get { return _lPropsId; }
            set { _lPropsId = value; }
        }

        private int _iWeekStarType = 0;

        public int iWeekStarType
        {
            get { return _iWeekStarType; }
            set { _iWeekStarType = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lPresenterId, 1);
            _os.Write(lPropsId, 2);
            _os.Write(iWeekStarType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lPresenterId = _is.Read(lPresenterId, 1, false);
            lPropsId = _is.Read(lPropsId, 2, false);
            iWeekStarType = _is.Read(iWeekStarType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lPresenterId, "lPresenterId");
            _ds.Display(lPropsId, "lPropsId");
            _ds.Display(iWeekStarType, "iWeekStarType");
        }
    }
}
