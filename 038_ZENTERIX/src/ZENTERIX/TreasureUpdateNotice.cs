/*
 * Carries a treasure-box update notice as a JCE struct of eleven tagged fields, tags 0 to 10.
 * WriteTo emits the properties in tag order, ReadFrom reads them back by the same tags, and
 * Display prints them by name for logging. All three methods walk the fields in one shared order,
 * so a new field needs the same new tag in each of them. Every field starts at zero or an empty
 * string, and that value is what a received message leaves in place when it omits the tag.
 */
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 广播至频道的宝箱更新通知
    /// </summary>
    public sealed class TreasureUpdateNotice : JceStruct {
        /// <summary>
        /// Each backing field is initialised, so a newly built notice has a defined value for every
        /// tag it writes and no string is null.
        /// </summary>
        private long _lSendUid				= 0L;
        private string _sSendNick			= "";
        /// <summary>
        /// iQueneSize is a 16-bit short, so it only ranges from -32768 to 32767. lQueneSize is a
        /// separate 64-bit field with its own tag, 10.
        /// </summary>
        private short _iQueneSize			= 0;
        private int _iCountDown				= 0;
        private short _iState				= 0;
        private string _Id					= "";
        private int _iTreasureType0			= 0;
        private string _sTreasureName		= "";
        private int _iTreasureType			= 0;
        private int _iItemType				= 0;
        private long _lQueneSize			= 0L;

        public long lSendUid {
            get {
                return _lSendUid;
            }
            set {
                _lSendUid = value;
            }
        }

        public string sSendNick {
            get {
                return _sSendNick;
            }
            set {
                _sSendNick = value;
            }
        }

        public short iQueneSize {
            get {
                return _iQueneSize;
            }
            set {
                _iQueneSize = value;
            }
        }

        public int iCountDown {
            get {
                return _iCountDown;
            }
            set {
                _iCountDown = value;
            }
        }

        public short iState {
            get {
                return _iState;
            }
            set {
                _iState = value;
            }
        }

        public string Id {
            get {
                return _Id;
            }
            set {
                _Id = value;
            }
        }

        public int iTreasureType0 {
            get {
                return _iTreasureType0;
            }
            set {
                _iTreasureType0 = value;
            }
        }

        public string sTreasureName {
            get {
                return _sTreasureName;
            }
            set {
                _sTreasureName = value;
            }
        }

        public int iTreasureType {
            get {
                return _iTreasureType;
            }
            set {
                _iTreasureType = value;
            }
        }

        public int iItemType {
            get {
                return _iItemType;
            }
            set {
                _iItemType = value;
            }
        }

        public long lQueneSize {
            get {
                return _lQueneSize;
            }
            set {
                _lQueneSize = value;
            }
        }

        /// <summary>
        /// Writes tags 0 through 10 in ascending order. On the wire each value is identified by its
        /// tag number, not by the property name, so the numbers must match what the receiving side
        /// reads.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lSendUid, 0);
            _os.Write(sSendNick, 1, true);
            _os.Write(iQueneSize, 2);
            _os.Write(iCountDown, 3);
            _os.Write(iState, 4);
            _os.Write(Id, 5, true);
            _os.Write(iTreasureType0, 6);
            _os.Write(sTreasureName, 7, true);
            _os.Write(iTreasureType, 8);
            _os.Write(iItemType, 9);
            _os.Write(lQueneSize, 10);
        }

        /// <summary>
        /// Each Read passes the property's current value as the fallback and false as the required
        /// flag, so a tag missing from the payload leaves that property as it was instead of
        /// failing. For example, a message without tag 10 leaves lQueneSize at 0 on a new instance,
        /// or at its old value on a reused one.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lSendUid = _is.Read(lSendUid,0, false);
            sSendNick = _is.Read(sSendNick,1, false);
            iQueneSize = _is.Read(iQueneSize,2, false);
            iCountDown = _is.Read(iCountDown,3, false);
            iState = _is.Read(iState,4, false);
            Id = _is.Read(Id,5, false);
            iTreasureType0 = _is.Read(iTreasureType0,6, false);
            sTreasureName = _is.Read(sTreasureName,7, false);
            iTreasureType = _is.Read(iTreasureType,8, false);
            iItemType = _is.Read(iItemType,9, false);
            lQueneSize = _is.Read(lQueneSize,10, false);
        }

        /// <summary>
        /// Appends each field name and value to the builder at the given indent level, in tag
        /// order. It only formats the fields and does not change them.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lSendUid, "lSendUid");
            _ds.Display(sSendNick, "sSendNick");
            _ds.Display(iQueneSize, "iQueneSize");
            _ds.Display(iCountDown, "iCountDown");
            _ds.Display(iState, "iState");
            _ds.Display(Id, "Id");
            _ds.Display(iTreasureType0, "iTreasureType0");
            _ds.Display(sTreasureName, "sTreasureName");
            _ds.Display(iTreasureType, "iTreasureType");
            _ds.Display(iItemType, "iItemType");
            _ds.Display(lQueneSize, "lQueneSize");
        }
    }
}
