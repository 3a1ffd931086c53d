/*
 * Carries a JCE-encoded request made of a nested UserId struct, three ints, four strings and a
 * string-to-string parameter map. WriteTo encodes these nine properties under tags 0 through 8,
 * and ReadFrom decodes them under the same tags in the same ascending order. Display prints them
 * by name. All three methods must keep the same tag for each property.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// tId and mpAdAwardParam have no initializer and start null. The four strings start empty and
    /// the three ints start at 0.
    /// </summary>
    public sealed class AwardADTaskReq : JceStruct
    {
        public UserId tId
        {
            get;
            set;
        }

        private int _iBusiness;
        public int iBusiness
        {
            get
            {
                return _iBusiness;
            }

            set
            {
                _iBusiness = value;
            }
        }

        private string _sTaskId = "";
        public string sTaskId
        {
            get
            {
                return _sTaskId;
            }

            set
            {
                _sTaskId = value;
            }
        }

        private int _iOpType;
        public int iOpType
        {
            get
            {
                return _iOpType;
            }

            set
            {
                _iOpType = value;
            }
        }

        private string _sADuuid = "";
        public string sADuuid
        {
            get
            {
                return _sADuuid;
            }

            set
            {
                _sADuuid = value;
            }
        }

        private int _iRoundLoopStart;
        public int iRoundLoopStart
        {
            get
            {
                return _iRoundLoopStart;
            }

            set
            {
                _iRoundLoopStart = value;
            }
        }

        private string _sAppId = "";
        public string sAppId
        {
            get
            {
                return _sAppId;
            }

            set
            {
                _sAppId = value;
            }
        }

        private string _sExArgs = "";
        public string sExArgs
        {
            get
            {
                return _sExArgs;
            }

            set
            {
                _sExArgs = value;
            }
        }

        public Dictionary<string, string> mpAdAwardParam
        {
            get;
            set;
        }

        /// <summary>
        /// Writes tags 0 to 8 in order. tId goes through the JceStruct cast as a nested struct, the
        /// ints use the two-argument overload, the strings pass a trailing true and the map goes
        /// through the IDictionary cast.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(iBusiness, 1);
            _os.Write(sTaskId, 2, true);
            _os.Write(iOpType, 3);
            _os.Write(sADuuid, 4, true);
            _os.Write(iRoundLoopStart, 5);
            _os.Write(sAppId, 6, true);
            _os.Write(sExArgs, 7, true);
            _os.Write((IDictionary)mpAdAwardParam, 8);
        }

        /// <summary>
        /// Reads each tag as optional, so a tag absent from the data keeps the property's current
        /// value. For example, a fresh object read from a stream holding only tags 0 and 2 keeps
        /// iBusiness, iOpType and iRoundLoopStart at 0 and keeps sADuuid, sAppId and sExArgs empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            iBusiness = _is.Read(iBusiness, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iOpType = _is.Read(iOpType, 3, false);
            sADuuid = _is.Read(sADuuid, 4, false);
            iRoundLoopStart = _is.Read(iRoundLoopStart, 5, false);
            sAppId = _is.Read(sAppId, 6, false);
            sExArgs = _is.Read(sExArgs, 7, false);
            // The map read returns object and is cast back to the property's dictionary type, with
            // the current value passed in as the fallback.
            mpAdAwardParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpAdAwardParam, 8, false);
        }

        /// <summary>
        /// Appends the nine properties with literal labels at the given level, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iBusiness, "iBusiness");
            _ds.Display(sTaskId, "sTaskId");
            _ds.Display(iOpType, "iOpType");
            _ds.Display(sADuuid, "sADuuid");
            _ds.Display(iRoundLoopStart, "iRoundLoopStart");
            _ds.Display(sAppId, "sAppId");
            _ds.Display(sExArgs, "sExArgs");
            _ds.Display(mpAdAwardParam, "mpAdAwardParam");
        }
    }
}
