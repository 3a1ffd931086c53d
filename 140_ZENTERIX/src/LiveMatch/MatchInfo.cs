/*
 * Describes one record and converts it to and from Jce tags 0 to 10. The record holds an int id,
 * two names, a long id, an int flag, three further strings, a start and end time, and a list of
 * MatchProfileInfo entries. WriteTo emits the fields in tag order, ReadFrom reads them back with
 * each tag optional, and Display prints each by name. Each MatchProfileInfo in the list under tag
 * 10 carries its own inner tags 0 to 4.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

#nullable disable

namespace LiveMatch
{
    public sealed class MatchInfo : JceStruct
    {
        private int _iId = 0;

        public int iId
        {
            get { return _iId; }
            set { _iId = value; }
        }

        /// <summary>
        /// All six string fields start as empty strings rather than null.
        /// </summary>
        private string _sName = "";

        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        private string _sShortName = "";

        public string sShortName
        {
            get { return _sShortName; }
            set { _sShortName = value; }
        }

        private long _lLiveUid = 0L;

        public long lLiveUid
        {
            get { return _lLiveUid; }
            set { _lLiveUid = value; }
        }

        private int _iIsMatchList = 0;

        public int iIsMatchList
        {
            get { return _iIsMatchList; }
            set { _iIsMatchList = value; }
        }

        private string _sLogo = "";

        public string sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value; }
        }

        private string _sPicBg = "";

        public string sPicBg
        {
            get { return _sPicBg; }
            set { _sPicBg = value; }
        }

        private string _sIntroduce = "";

        public string sIntroduce
        {
            get { return _sIntroduce; }
            set { _sIntroduce = value; }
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

        /// <summary>
        /// The only member without an initializer, so vProfile is null until assigned or read.
        /// </summary>
        public List<MatchProfileInfo> vProfile { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iId, 0);
            // Strings go through the three-argument Write with true, the same form used for every
            // string in these messages.
            _os.Write(sName, 1, true);
            _os.Write(sShortName, 2, true);
            _os.Write(lLiveUid, 3);
            _os.Write(iIsMatchList, 4);
            _os.Write(sLogo, 5, true);
            _os.Write(sPicBg, 6, true);
            _os.Write(sIntroduce, 7, true);
            _os.Write(iStartTime, 8);
            _os.Write(iEndTime, 9);
            // The object cast chooses which Write overload the compiler binds for the list.
            _os.Write((object)vProfile, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads are all optional; for example, a message holding only tags 0 and 1 leaves
            // iStartTime and iEndTime at 0 and the other strings empty on a new instance.
            iId = _is.Read(iId, 0, false);
            sName = (string)_is.Read(sName, 1, false);
            sShortName = (string)_is.Read(sShortName, 2, false);
            lLiveUid = _is.Read(lLiveUid, 3, false);
            iIsMatchList = _is.Read(iIsMatchList, 4, false);
            sLogo = (string)_is.Read(sLogo, 5, false);
            sPicBg = (string)_is.Read(sPicBg, 6, false);
            sIntroduce = (string)_is.Read(sIntroduce, 7, false);
            iStartTime = _is.Read(iStartTime, 8, false);
            iEndTime = _is.Read(iEndTime, 9, false);
            // The read result is cast to List<MatchProfileInfo>; the current vProfile is passed as
            // the fallback kept when tag 10 is absent.
            vProfile = (List<MatchProfileInfo>)_is.Read(vProfile, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sShortName, "sShortName");
            _ds.Display(this.lLiveUid, "lLiveUid");
            _ds.Display(this.iIsMatchList, "iIsMatchList");
            _ds.Display(this.sLogo, "sLogo");
            _ds.Display(this.sPicBg, "sPicBg");
            _ds.Display(this.sIntroduce, "sIntroduce");
            _ds.Display(this.iStartTime, "iStartTime");
            _ds.Display(this.iEndTime, "iEndTime");
            _ds.Display(this.vProfile, "vProfile");
        }
    }
}
