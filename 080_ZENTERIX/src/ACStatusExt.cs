/*
 * Holds one status record: two longs (lTime, lUid), two strings, two int codes and a raw byte
 * list, encoded as JCE tags 0 to 6. ACStatusExtList keys these records by an int in its map.
 * WriteTo and ReadFrom use the same tag numbers, and Display prints every field, including the
 * byte list.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACStatusExt : JceStruct
    {
        /// <summary>
        /// The first six values come from backing fields. The byte list is taken from the data
        /// auto-property, which has no backing field or initializer.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._lTime, 0);
            _os.Write(this._lUid, 1);
            _os.Write(this._sExt, 2, true);
            _os.Write(this._iStatus, 3);
            _os.Write(this._sReason, 4, true);
            _os.Write(this._iExtType, 5);
            // data is written as a list of bytes under tag 6. It stays null unless it was assigned
            // or filled by an earlier read.
            _os.Write(this.data, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lTime = _is.Read(this.lTime, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.sExt = _is.Read(this.sExt, 2, false);
            this.iStatus = _is.Read(this.iStatus, 3, false);
            this.sReason = _is.Read(this.sReason, 4, false);
            this.iExtType = _is.Read(this.iExtType, 5, false);
            // The cast to List<byte> is needed because the list overload returns object. Nothing
            // in this class interprets the bytes or links them to iExtType.
            this.data = (List<byte>)_is.Read(this.data, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lTime, "lTime");
            _jd.Display(this.lUid, "lUid");
            _jd.Display(this.sExt, "sExt");
            _jd.Display(this.iStatus, "iStatus");
            _jd.Display(this.sReason, "sReason");
            _jd.Display(this.iExtType, "iExtType");
            _jd.Display(this.data, "data");
        }


        /// <summary>
        /// lTime is a plain long with no unit or epoch applied in this class.
        /// </summary>
        private long _lTime;

        private long _lUid;

        private string _sExt = "";

        /// <summary>
        /// iStatus and iExtType are bare int codes. This class gives no meaning to their values and
        /// does not check them.
        /// </summary>
        private int _iStatus;

        private string _sReason = "";

        private int _iExtType;

        public long lTime
        {
            get
            {
                return this._lTime;
            }
            set
            {
                this._lTime = value;
            }
        }

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }

        public string sExt
        {
            get
            {
                return this._sExt;
            }
            set
            {
                this._sExt = value;
            }
        }

        public int iStatus
        {
            get
            {
                return this._iStatus;
            }
            set
            {
                this._iStatus = value;
            }
        }

        public string sReason
        {
            get
            {
                return this._sReason;
            }
            set
            {
                this._sReason = value;
            }
        }

        public int iExtType
        {
            get
            {
                return this._iExtType;
            }
            set
            {
                this._iExtType = value;
            }
        }

        /// <summary>
        /// Auto-property holding the raw payload bytes. The getter returns the stored list itself,
        /// not a copy.
        /// </summary>
        public List<byte> data
        {
            get;
            set;
        }
    }
}
