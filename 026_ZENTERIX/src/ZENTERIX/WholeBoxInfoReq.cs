/*
 * Request struct holding a UserId, a long id, int fields, several strings and a string-to-string
 * dictionary, encoded under Jce tags 0 through 8. WriteTo and ReadFrom walk the tags in the same
 * order, and Display prints each field with its static label. tId and mExtends have no initializer
 * and start as null, while the ints start at 0 and the strings at the empty string.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup;

    public sealed class WholeBoxInfoReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// A nested struct with no initializer, null on a new instance until assigned.
        /// </summary>
        UserId _tId;

        public UserId tId
        {
            get
            {
                return _tId;
            }
            set
            {
                _tId = value;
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

        int _iGameId = (int)0;

        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }

        int _iFromType = (int)0;

        public int iFromType
        {
            get
            {
                return _iFromType;
            }
            set
            {
                _iFromType = value;
            }
        }

        string _sChannel = "";

        public string sChannel
        {
            get
            {
                return _sChannel;
            }
            set
            {
                _sChannel = value;
            }
        }

        string _sIp = "";

        public string sIp
        {
            get
            {
                return _sIp;
            }
            set
            {
                _sIp = value;
            }
        }

        /// <summary>
        /// The map has no initializer, so it is null until a caller builds one or ReadFrom replaces
        /// it.
        /// </summary>
        Dictionary<string, string> _mExtends;

        public Dictionary<string, string> mExtends
        {
            get
            {
                return _mExtends;
            }
            set
            {
                _mExtends = value;
            }
        }

        /// <summary>
        /// A plain int under tag 7; this class applies no conversion or range check to it.
        /// </summary>
        int _iStartTime = (int)0;

        public int iStartTime
        {
            get
            {
                return _iStartTime;
            }
            set
            {
                _iStartTime = value;
            }
        }

        string _sAdSdkInfo = "";

        public string sAdSdkInfo
        {
            get
            {
                return _sAdSdkInfo;
            }
            set
            {
                _sAdSdkInfo = value;
            }
        }

        /// <summary>
        /// Writes tags 0 through 8 in order, with the nested UserId under tag 0 and the dictionary
        /// under tag 6; the peer matches fields by these numbers.
        /// </summary>
        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGameId, 2);
            _os.Write(iFromType, 3);
            _os.Write(sChannel, 4);
            _os.Write(sIp, 5);
            _os.Write(mExtends, 6);
            _os.Write(iStartTime, 7);
            _os.Write(sAdSdkInfo, 8);
        }

        static string __STRING_tId = "tId";
        static string __STRING_lPid = "lPid";
        static string __STRING_iGameId = "iGameId";
        static string __STRING_iFromType = "iFromType";
        static string __STRING_sChannel = "sChannel";
        static string __STRING_sIp = "sIp";
        static string __STRING_mExtends = "mExtends";
        static string __STRING_iStartTime = "iStartTime";
        static string __STRING_sAdSdkInfo = "sAdSdkInfo";

        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = (long)_is.Read(lPid, 1, false);
            iGameId = (int)_is.Read(iGameId, 2, false);
            iFromType = (int)_is.Read(iFromType, 3, false);
            sChannel = (string)_is.Read(sChannel, 4, false);
            sIp = (string)_is.Read(sIp, 5, false);
            // The stream's result is cast to Dictionary<string, string>, so tag 6 must decode to a
            // map with string keys and values for the cast to succeed.
            mExtends = (Dictionary<string, string>)_is.Read(mExtends, 6, false);
            iStartTime = (int)_is.Read(iStartTime, 7, false);
            sAdSdkInfo = (string)_is.Read(sAdSdkInfo, 8, false);
        }

        /// <summary>
        /// Appends the nine fields, including the dictionary, to the caller's StringBuilder at the
        /// given indent level, in tag order.
        /// </summary>
        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, __STRING_tId);
            _ds.Display(lPid, __STRING_lPid);
            _ds.Display(iGameId, __STRING_iGameId);
            _ds.Display(iFromType, __STRING_iFromType);
            _ds.Display(sChannel, __STRING_sChannel);
            _ds.Display(sIp, __STRING_sIp);
            _ds.Display(mExtends, __STRING_mExtends);
            _ds.Display(iStartTime, __STRING_iStartTime);
            _ds.Display(sAdSdkInfo, __STRING_sAdSdkInfo);
        }

    }
}
