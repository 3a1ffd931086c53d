/*
 * Describes one seat in a virtual PK team: the occupant's uid, nickname and position, plus health,
 * status, damage, death count, a death URL and a current hit count. Instances travel as elements
 * of a team's seat list. WriteTo and ReadFrom map the ten properties to tags 0 to 9 in the same
 * order, and Display prints them under their property names.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MFVirtualPKSeatInfo : JceStruct
    {
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }
        public int iPos
        {
            get { return _iPos; }
            set { _iPos = value; }
        }
        public long lTotalHealth
        {
            get { return _lTotalHealth; }
            set { _lTotalHealth = value; }
        }
        public long lCurHealth
        {
            get { return _lCurHealth; }
            set { _lCurHealth = value; }
        }
        public int iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }
        /// <summary>
        /// The spelling "Demage" is part of the property name and of the label that Display prints,
        /// so renaming it changes that text output.
        /// </summary>
        public long lCurDemage
        {
            get { return _lCurDemage; }
            set { _lCurDemage = value; }
        }
        public int iDeathCount
        {
            get { return _iDeathCount; }
            set { _iDeathCount = value; }
        }
        public string sDeathUrl
        {
            get { return _sDeathUrl; }
            set { _sDeathUrl = value; }
        }
        public int iCurHitCount
        {
            get { return _iCurHitCount; }
            set { _iCurHitCount = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            // String fields pass an extra true argument to the writer; the integer fields use the
            // two-argument overload.
            _os.Write(sNick, 1, true);
            _os.Write(iPos, 2);
            _os.Write(lTotalHealth, 3);
            _os.Write(lCurHealth, 4);
            _os.Write(iStatus, 5);
            _os.Write(lCurDemage, 6);
            _os.Write(iDeathCount, 7);
            _os.Write(sDeathUrl, 8, true);
            _os.Write(iCurHitCount, 9);

        }
        /// <summary>
        /// Reads use the required flag false, so absent tags keep whatever value the property held
        /// before the call. On a new instance that is 0 for numbers and an empty string for sNick
        /// and sDeathUrl.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            iPos = _is.Read(iPos, 2, false);
            lTotalHealth = _is.Read(lTotalHealth, 3, false);
            lCurHealth = _is.Read(lCurHealth, 4, false);
            iStatus = _is.Read(iStatus, 5, false);
            lCurDemage = _is.Read(lCurDemage, 6, false);
            iDeathCount = _is.Read(iDeathCount, 7, false);
            sDeathUrl = _is.Read(sDeathUrl, 8, false);
            iCurHitCount = _is.Read(iCurHitCount, 9, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(iPos, "iPos");
            _ds.Display(lTotalHealth, "lTotalHealth");
            _ds.Display(lCurHealth, "lCurHealth");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lCurDemage, "lCurDemage");
            _ds.Display(iDeathCount, "iDeathCount");
            _ds.Display(sDeathUrl, "sDeathUrl");
            _ds.Display(iCurHitCount, "iCurHitCount");
        }

        /// <summary>
        /// The string backing fields start as empty strings rather than null, so sNick and
        /// sDeathUrl are non-null unless a caller assigns null.
        /// </summary>
        private long _lUid = 0;
        private string _sNick = "";
        private int _iPos = 0;
        private long _lTotalHealth = 0;
        private long _lCurHealth = 0;
        private int _iStatus = 0;
        private long _lCurDemage = 0;
        private int _iDeathCount = 0;
        private string _sDeathUrl = "";
        private int _iCurHitCount = 0;
    }
}
