/*
 * Request struct carrying a UserId, three long ids and two ints, encoded to and from the Jce
 * format under tags 0 through 5. WriteTo and ReadFrom use the same tag order, and Display prints
 * the fields beside the static labels. tUserId has no initializer, so it is null until set, while
 * the numeric fields start at zero.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup;

    public sealed class VipListReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// A nested struct with no initializer, null on a new instance until a caller or ReadFrom
        /// assigns it.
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

        int _iStart = (int)0;

        public int iStart
        {
            get
            {
                return _iStart;
            }
            set
            {
                _iStart = value;
            }
        }

        int _iCount = (int)0;

        public int iCount
        {
            get
            {
                return _iCount;
            }
            set
            {
                _iCount = value;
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
        /// tUserId goes out first as a nested struct under tag 0, followed by the five numeric
        /// fields under tags 1 through 5.
        /// </summary>
        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(iStart, 3);
            _os.Write(iCount, 4);
            _os.Write(lPid, 5);
        }

        static string __STRING_tUserId = "tUserId";
        static string __STRING_lTid = "lTid";
        static string __STRING_lSid = "lSid";
        static string __STRING_iStart = "iStart";
        static string __STRING_iCount = "iCount";
        static string __STRING_lPid = "lPid";

        /// <summary>
        /// Reads the six tags in the same order WriteTo writes them, passing each current value and
        /// false for required, then casting the result back to the property's type.
        /// </summary>
        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lTid = (long)_is.Read(lTid, 1, false);
            lSid = (long)_is.Read(lSid, 2, false);
            iStart = (int)_is.Read(iStart, 3, false);
            iCount = (int)_is.Read(iCount, 4, false);
            lPid = (long)_is.Read(lPid, 5, false);
        }

        /// <summary>
        /// Appends the six fields to the caller's StringBuilder at the given indent level, with
        /// tUserId rendered as a nested struct.
        /// </summary>
        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tUserId, __STRING_tUserId);
            _ds.Display(lTid, __STRING_lTid);
            _ds.Display(lSid, __STRING_lSid);
            _ds.Display(iStart, __STRING_iStart);
            _ds.Display(iCount, __STRING_iCount);
            _ds.Display(lPid, __STRING_lPid);
        }

    }
}
