/*
 * Defines a JCE-serializable record of four numeric values. WriteTo emits each field under a fixed
 * tag, ReadFrom restores them by the same tags, and Display renders them by name for logging. The
 * tag number, not the property order, binds each value on the wire, so WriteTo and ReadFrom must
 * keep the same tag for each field.
 */
namespace ModuleInterface
{
    public sealed class OnTvGameStateRsp : Wup.Jce.JceStruct
    {
        private int _iState = 0;
        /// <summary>
        /// iCoolTime is the only 64-bit field here, and C# overload resolution picks the long
        /// overloads of Write and Read for it, so tag 1 carries a 64-bit value in both directions.
        /// </summary>
        private long _iCoolTime = 0L;
        private int _iUserCount = 0;
        private int _iMsgCount = 0;

        public int iState
        {
            get
            {
                return this._iState;
            }
            set
            {
                this._iState = value;
            }
        }

        public long iCoolTime
        {
            get
            {
                return this._iCoolTime;
            }
            set
            {
                this._iCoolTime = value;
            }
        }

        public int iUserCount
        {
            get
            {
                return this._iUserCount;
            }
            set
            {
                this._iUserCount = value;
            }
        }

        public int iMsgCount
        {
            get
            {
                return this._iMsgCount;
            }
            set
            {
                this._iMsgCount = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
            _os.Write(this.iCoolTime, 1);
            _os.Write(this.iUserCount, 2);
            _os.Write(this.iMsgCount, 3);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read passes the field's current value with the flag false, so a tag missing
            // from the input leaves that field at its prior value, which is 0 on a fresh object.
            this.iState = _is.Read(this.iState, 0, false);
            this.iCoolTime = _is.Read(this.iCoolTime, 1, false);
            this.iUserCount = _is.Read(this.iUserCount, 2, false);
            this.iMsgCount = _is.Read(this.iMsgCount, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.iState, "iState").Display(this.iCoolTime, "iCoolTime").Display(this.iUserCount, "iUserCount").Display(this.iMsgCount, "iMsgCount");
        }
    }
}
