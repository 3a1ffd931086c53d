/*
 * Describes a room notice that a user's rare mount state changed, as a JCE struct of thirteen
 * tagged fields numbered 0 to 12. WriteTo serialises the fields in tag order, ReadFrom restores
 * them by the same tags, and Display prints them by name. Six fields are strings, two are 32-bit
 * ints and five are 64-bit longs. All of them start empty or zero, so an outgoing notice has a
 * value for every tag and an incoming one has a fallback for any tag it lacks.
 */
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 房间通知：用户稀有座驾状态改变，展开动态名牌查看当前生效的座驾
    /// </summary>
    public sealed class UserDIYMountsChanged : JceStruct {
        /// <summary>
        /// lUid, lMountsId, lScore, lPid and lScoreChanged are 64-bit, while iChangedType and
        /// iCount are 32-bit. Changing a field's width changes the range of values that its tag can
        /// carry.
        /// </summary>
        private long _lUid					= 0L;
        private int _iChangedType			= 0;
        private long _lMountsId				= 0L;
        private string _sMountsName			= "";
        private string _sUserNickName		= "";
        private string _sModuleName			= "";
        private int _iCount					= 0;
        private long _lScore				= 0L;
        /// <summary>
        /// The level is carried as text on tag 8, not as a number.
        /// </summary>
        private string _sLevel				= "";
        private string _sEffectName			= "";
        private string _sUserLogo			= "";
        private long _lPid					= 0L;
        private long _lScoreChanged			= 0L;

        public long lUid {
            get {
                return _lUid;
            }
            set {
                _lUid = value;
            }
        }

        public int iChangedType {
            get {
                return _iChangedType;
            }
            set {
                _iChangedType = value;
            }
        }

        public long lMountsId {
            get {
                return _lMountsId;
            }
            set {
                _lMountsId = value;
            }
        }

        public string sMountsName {
            get {
                return _sMountsName;
            }
            set {
                _sMountsName = value;
            }
        }

        public string sUserNickName {
            get {
                return _sUserNickName;
            }
            set {
                _sUserNickName = value;
            }
        }

        public string sModuleName {
            get {
                return _sModuleName;
            }
            set {
                _sModuleName = value;
            }
        }

        public int iCount {
            get {
                return _iCount;
            }
            set {
                _iCount = value;
            }
        }

        public long lScore {
            get {
                return _lScore;
            }
            set {
                _lScore = value;
            }
        }

        public string sLevel {
            get {
                return _sLevel;
            }
            set {
                _sLevel = value;
            }
        }

        public string sEffectName {
            get {
                return _sEffectName;
            }
            set {
                _sEffectName = value;
            }
        }

        public string sUserLogo {
            get {
                return _sUserLogo;
            }
            set {
                _sUserLogo = value;
            }
        }

        public long lPid {
            get {
                return _lPid;
            }
            set {
                _lPid = value;
            }
        }

        public long lScoreChanged {
            get {
                return _lScoreChanged;
            }
            set {
                _lScoreChanged = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 12 in ascending order, the same order ReadFrom uses. A reader matches
        /// values by tag number, so renumbering a field breaks decoding on any side that still uses
        /// the old number.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lUid, 0);
            _os.Write(iChangedType, 1);
            _os.Write(lMountsId, 2);
            _os.Write(sMountsName, 3, true);
            _os.Write(sUserNickName, 4, true);
            _os.Write(sModuleName, 5, true);
            _os.Write(iCount, 6);
            _os.Write(lScore, 7);
            _os.Write(sLevel, 8, true);
            _os.Write(sEffectName, 9, true);
            _os.Write(sUserLogo, 10, true);
            _os.Write(lPid, 11);
            _os.Write(lScoreChanged, 12);
        }

        /// <summary>
        /// Every field is optional on read: the current value goes in as the default and false as
        /// the required flag. A notice carrying only tags 0 and 1 leaves lMountsId through
        /// lScoreChanged at their prior values, which are zero or empty on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lUid = _is.Read(lUid,0, false);
            iChangedType = _is.Read(iChangedType,1, false);
            lMountsId = _is.Read(lMountsId,2, false);
            sMountsName = _is.Read(sMountsName,3, false);
            sUserNickName = _is.Read(sUserNickName,4, false);
            sModuleName = _is.Read(sModuleName,5, false);
            iCount = _is.Read(iCount,6, false);
            lScore = _is.Read(lScore,7, false);
            sLevel = _is.Read(sLevel,8, false);
            sEffectName = _is.Read(sEffectName,9, false);
            sUserLogo = _is.Read(sUserLogo,10, false);
            lPid = _is.Read(lPid,11, false);
            lScoreChanged = _is.Read(lScoreChanged,12, false);
        }

        /// <summary>
        /// Formats all thirteen fields by name into the builder at the given indent level, in tag
        /// order, without changing any of them.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(iChangedType, "iChangedType");
            _ds.Display(lMountsId, "lMountsId");
            _ds.Display(sMountsName, "sMountsName");
            _ds.Display(sUserNickName, "sUserNickName");
            _ds.Display(sModuleName, "sModuleName");
            _ds.Display(iCount, "iCount");
            _ds.Display(lScore, "lScore");
            _ds.Display(sLevel, "sLevel");
            _ds.Display(sEffectName, "sEffectName");
            _ds.Display(sUserLogo, "sUserLogo");
            _ds.Display(lPid, "lPid");
            _ds.Display(lScoreChanged, "lScoreChanged");
        }
    }
}
