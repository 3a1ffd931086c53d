/*
 * Carries a finish-task notice as a Jce struct. It has the same nine fields, types, defaults and
 * tags 0 to 8 as the box-prize claim request. WriteTo encodes each property under its tag,
 * ReadFrom decodes them by the same tags with none required, and Display prints them by name. The
 * strings start empty, the version starts at 1.0 and tId starts null, and a reader keeps those
 * starting values for any tag the stream lacks.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class FinishTaskNoticeReq : JceStruct
    {
        /// <summary>
        /// Unlike the other properties this one has no backing field or initializer, so it is null
        /// until a caller or ReadFrom sets it.
        /// </summary>
        public UserId tId
        {
            get;
            set;
        }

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

        public long lSubSid
        {
            get
            {
                return _lSubSid;
            }
            set
            {
                _lSubSid = value;
            }
        }

        public int iTaskId
        {
            get
            {
                return _iTaskId;
            }
            set
            {
                _iTaskId = value;
            }
        }

        public string sPassport
        {
            get
            {
                return _sPassport;
            }
            set
            {
                _sPassport = value;
            }
        }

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

        public float fVersion
        {
            get
            {
                return _fVersion;
            }
            set
            {
                _fVersion = value;
            }
        }

        public string sTime
        {
            get
            {
                return _sTime;
            }
            set
            {
                _sTime = value;
            }
        }

        public string sMd5
        {
            get
            {
                return _sMd5;
            }
            set
            {
                _sMd5 = value;
            }
        }

        /// <summary>
        /// Each Write pairs a value with the tag that ReadFrom reads it from. The two lists must
        /// change together, and the peer must use the same numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(iTaskId, 3);
            _os.Write(sPassport, 4, false);
            _os.Write(iFromType, 5);
            _os.Write(fVersion, 6);
            _os.Write(sTime, 7, false);
            _os.Write(sMd5, 8, false);
        }

        /// <summary>
        /// Reads pass false for required, so a short or partial stream fills only the tags it has.
        /// Everything else keeps its current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lSid = _is.Read(lSid, 1, false);
            lSubSid = _is.Read(lSubSid, 2, false);
            iTaskId = _is.Read(iTaskId, 3, false);
            sPassport = _is.Read(sPassport, 4, false);
            iFromType = _is.Read(iFromType, 5, false);
            fVersion = (float)_is.Read(fVersion, 6, false);
            sTime = _is.Read(sTime, 7, false);
            sMd5 = _is.Read(sMd5, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lSid, "lSid");
            _ds.Display(lSubSid, "lSubSid");
            _ds.Display(iTaskId, "iTaskId");
            _ds.Display(sPassport, "sPassport");
            _ds.Display(iFromType, "iFromType");
            _ds.Display(fVersion, "fVersion");
            _ds.Display(sTime, "sTime");
            _ds.Display(sMd5, "sMd5");
        }

        private long _lSid;

        private long _lSubSid;

        private int _iTaskId;

        private string _sPassport = "";

        private int _iFromType;

        /// <summary>
        /// Sent as the version when the caller leaves it unset, and kept when tag 6 is absent on
        /// read.
        /// </summary>
        private float _fVersion = 1.0f;

        private string _sTime = "";

        private string _sMd5 = "";
    }
}
