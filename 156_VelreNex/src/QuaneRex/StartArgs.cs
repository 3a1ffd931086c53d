/*
 * Bundles fifteen values into one serializable record: numeric, bool and string fields plus a
 * nested StreamInfo object. WriteTo emits them at tags 0 to 14 in declaration order, ReadFrom
 * reads the same tags back, and Display lists them by name in that order. Most fields get non-null
 * defaults from the backing-field initializers, but streamInfo is an auto-property and starts
 * null. A new field needs a tag not already in use, added consistently to all three methods.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class StartArgs : JceStruct
    {
        public StartArgs()
        {
        }

        public long hWnd
        {
            get
            {
                return _hWnd;
            }
            set
            {
                _hWnd = value;
            }
        }

        public string sPipeName
        {
            get
            {
                return _sPipeName;
            }
            set
            {
                _sPipeName = value;
            }
        }

        public int iVolume
        {
            get
            {
                return _iVolume;
            }
            set
            {
                _iVolume = value;
            }
        }

        public bool bIntelDecode
        {
            get
            {
                return _bIntelDecode;
            }
            set
            {
                _bIntelDecode = value;
            }
        }

        /// <summary>
        /// Auto-property with no initializer, so streamInfo is null on a new instance; it is the
        /// only reference-typed field here without a default, and the cast in ReadFrom expects a
        /// StreamInfo at tag 4.
        /// </summary>
        public StreamInfo streamInfo { get; set; }

        public string sLogPath
        {
            get
            {
                return _sLogPath;
            }
            set
            {
                _sLogPath = value;
            }
        }

        public long uid
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }

        public string sGuid
        {
            get
            {
                return _sGuid;
            }
            set
            {
                _sGuid = value;
            }
        }

        public bool bIsTestEvr
        {
            get
            {
                return _bIsTestEvr;
            }
            set
            {
                _bIsTestEvr = value;
            }
        }

        public string sServerCfg
        {
            get
            {
                return _sServerCfg;
            }
            set
            {
                _sServerCfg = value;
            }
        }

        /// <summary>
        /// Defaults to -1 rather than 0, so an instance that never sets it writes -1 at tag 10,
        /// which a reader can tell apart from an explicit 0.
        /// </summary>
        public int iClientSupport265
        {
            get
            {
                return _iClientSupport265;
            }
            set
            {
                _iClientSupport265 = value;
            }
        }

        public string sMid
        {
            get
            {
                return _sMid;
            }
            set
            {
                _sMid = value;
            }
        }

        public string sEncodeLogPath
        {
            get
            {
                return _sEncodeLogPath;
            }
            set
            {
                _sEncodeLogPath = value;
            }
        }

        public string sClientVersion
        {
            get
            {
                return _sClientVersion;
            }
            set
            {
                _sClientVersion = value;
            }
        }

        public string sExperimentInfo
        {
            get
            {
                return _sExperimentInfo;
            }
            set
            {
                _sExperimentInfo = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            // Tags follow declaration order from 0 to 14, and each must match the tag ReadFrom
            // uses for the same field, because the tag decides which property a value ends up in.
            _os.Write(hWnd, 0);
            _os.Write(sPipeName, 1, false);
            _os.Write(iVolume, 2);
            _os.Write(bIntelDecode, 3);
            // streamInfo is passed exactly as held, including null when it was never assigned.
            _os.Write(streamInfo, 4);
            _os.Write(sLogPath, 5, false);
            _os.Write(uid, 6);
            _os.Write(sGuid, 7, false);
            _os.Write(bIsTestEvr, 8);
            _os.Write(sServerCfg, 9, false);
            _os.Write(iClientSupport265, 10);
            _os.Write(sMid, 11, false);
            _os.Write(sEncodeLogPath, 12, false);
            _os.Write(sClientVersion, 13, false);
            _os.Write(sExperimentInfo, 14, false);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            // Each read hands in the current value with its tag, so on a new instance the
            // initializer defaults (true for bIntelDecode, -1 for iClientSupport265, empty
            // strings) are the templates each Read receives.
            hWnd = _is.Read(hWnd, 0, false);
            sPipeName = _is.Read(sPipeName, 1, false);
            iVolume = _is.Read(iVolume, 2, false);
            bIntelDecode = _is.Read(bIntelDecode, 3, false);
            // Cast to StreamInfo, so an object of a different type at tag 4 makes this line throw
            // an InvalidCastException.
            streamInfo = (StreamInfo) _is.Read(streamInfo, 4, false);
            sLogPath = _is.Read(sLogPath, 5, false);
            uid = _is.Read(uid, 6, false);
            sGuid = _is.Read(sGuid, 7, false);
            bIsTestEvr = _is.Read(bIsTestEvr, 8, false);
            sServerCfg = _is.Read(sServerCfg, 9, false);
            iClientSupport265 = _is.Read(iClientSupport265, 10, false);
            sMid = _is.Read(sMid, 11, false);
            sEncodeLogPath = _is.Read(sEncodeLogPath, 12, false);
            sClientVersion = _is.Read(sClientVersion, 13, false);
            sExperimentInfo = _is.Read(sExperimentInfo, 14, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            // Display order mirrors the tag order, so the output runs field by field from tag 0 to
            // tag 14.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(hWnd, "hWnd");
            _ds.Display(sPipeName, "sPipeName");
            _ds.Display(iVolume, "iVolume");
            _ds.Display(bIntelDecode, "bIntelDecode");
            _ds.Display(streamInfo, "streamInfo");
            _ds.Display(sLogPath, "sLogPath");
            _ds.Display(uid, "uid");
            _ds.Display(sGuid, "sGuid");
            _ds.Display(bIsTestEvr, "bIsTestEvr");
            _ds.Display(sServerCfg, "sServerCfg");
            _ds.Display(iClientSupport265, "iClientSupport265");
            _ds.Display(sMid, "sMid");
            _ds.Display(sEncodeLogPath, "sEncodeLogPath");
            _ds.Display(sClientVersion, "sClientVersion");
            _ds.Display(sExperimentInfo, "sExperimentInfo");
        }

        /// <summary>
        /// hWnd and uid are longs that start at 0, and every string field starts empty instead of
        /// null.
        /// </summary>
        private long _hWnd;
        private string _sPipeName = "";
        private int _iVolume;
        /// <summary>
        /// bIntelDecode starts true while bIsTestEvr starts false, so the two flags have opposite
        /// defaults on a new instance.
        /// </summary>
        private bool _bIntelDecode = true;
        private string _sLogPath = "";
        private long _uid;
        private string _sGuid = "";
        private bool _bIsTestEvr;
        private string _sServerCfg = "";
        private int _iClientSupport265 = -1;
        private string _sMid = "";
        private string _sEncodeLogPath = "";
        private string _sClientVersion = "";
        private string _sExperimentInfo = "";
    }
}
