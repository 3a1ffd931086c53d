using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Membership summary that nests a level attribute at tag 9 and a pet attribute at tag 10.
    /// </summary>
    public sealed class NobleInfo : JceStruct
    {
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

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

        public long lValidDate
        {
            get
            {
                return _lValidDate;
            }
            set
            {
                _lValidDate = value;
            }
        }

        public string sNobleName
        {
            get
            {
                return _sNobleName;
            }
            set
            {
                _sNobleName = value;
            }
        }

        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                _iNobleLevel = value;
            }
        }

        public int iNoblePet
        {
            get
            {
                return _iNoblePet;
            }
            set
            {
                _iNoblePet = value;
            }
        }

        public int iNobleStatus
        {
            get
            {
                return _iNobleStatus;
            }
            set
            {
                _iNobleStatus = value;
            }
        }

        public int iNobleType
        {
            get
            {
                return _iNobleType;
            }
            set
            {
                _iNobleType = value;
            }
        }

        public int iRemainDays
        {
            get
            {
                return _iRemainDays;
            }
            set
            {
                _iRemainDays = value;
            }
        }

        public NobleLevelAttr tLevelAttr { get; set; }
        public NoblePetAttr tPetAttr { get; set; }
        /// <summary>
        /// Tags 0 to 10 are contiguous. The nested attributes at tags 9 and 10 are written as whole
        /// structs.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(lValidDate, 2);
            _os.Write(sNobleName, 3, true);
            _os.Write(iNobleLevel, 4);
            _os.Write(iNoblePet, 5);
            _os.Write(iNobleStatus, 6);
            _os.Write(iNobleType, 7);
            _os.Write(iRemainDays, 8);
            _os.Write(tLevelAttr, 9);
            _os.Write(tPetAttr, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lValidDate = _is.Read(lValidDate, 2, false);
            sNobleName = _is.Read(sNobleName, 3, false);
            iNobleLevel = _is.Read(iNobleLevel, 4, false);
            iNoblePet = _is.Read(iNoblePet, 5, false);
            iNobleStatus = _is.Read(iNobleStatus, 6, false);
            iNobleType = _is.Read(iNobleType, 7, false);
            iRemainDays = _is.Read(iRemainDays, 8, false);
            // The casts require the stream to return the matching nested types for tags 9 and 10.
            tLevelAttr = (NobleLevelAttr)_is.Read(tLevelAttr, 9, false);
            tPetAttr = (NoblePetAttr)_is.Read(tPetAttr, 10, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lPid, "lPid");
            _ds.Display(lValidDate, "lValidDate");
            _ds.Display(sNobleName, "sNobleName");
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(iNoblePet, "iNoblePet");
            _ds.Display(iNobleStatus, "iNobleStatus");
            _ds.Display(iNobleType, "iNobleType");
            _ds.Display(iRemainDays, "iRemainDays");
            _ds.Display(tLevelAttr, "tLevelAttr");
            _ds.Display(tPetAttr, "tPetAttr");
        }

        private long _lUid;
        private long _lPid;
        private long _lValidDate;
        private int _iNobleLevel;
        private int _iNoblePet;
        private int _iNobleStatus;
        private int _iNobleType;
        private int _iRemainDays;
        /// <summary>
        /// Only the name string gets a "" default. The nested attributes stay null until they are
        /// read or assigned.
        /// </summary>
        private string _sNobleName = "";
    }
}
