/*
 * Request struct holding a UserId and three long ids, encoded under Jce tags 0 through 3. WriteTo
 * and ReadFrom share that order, and Display prints the fields with the static labels. tUserId
 * starts as null, and the longs start at zero.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup;

    public sealed class WeekRankListReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// No initializer, so this nested struct is null until assigned.
        /// </summary>
        UserId _tUserId;

        public UserId tUserId
        {
            get
            {
                return _tUserId;
            }
            set
            {
                _tUserId = value;
            }
        }

        long _lTid = (long)0;

        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }

        long _lSid = (long)0;

        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }

        long _lPid = (long)0;

        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Writes the nested UserId under tag 0, then the three longs under tags 1 to 3.
        /// </summary>
        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lPid, 3);
        }

        static string __STRING_tUserId = "tUserId";
        static string __STRING_lTid = "lTid";
        static string __STRING_lSid = "lSid";
        static string __STRING_lPid = "lPid";

        /// <summary>
        /// Mirrors WriteTo tag for tag, passing each current value and false for required, then
        /// casting the result to the property's type.
        /// </summary>
        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lTid = (long)_is.Read(lTid, 1, false);
            lSid = (long)_is.Read(lSid, 2, false);
            lPid = (long)_is.Read(lPid, 3, false);
        }

        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tUserId, __STRING_tUserId);
            _ds.Display(lTid, __STRING_lTid);
            _ds.Display(lSid, __STRING_lSid);
            _ds.Display(lPid, __STRING_lPid);
        }

    }
}
