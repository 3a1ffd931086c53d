using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Flat record of five numeric fields on tags 0 to 4. It holds no strings, lists or nested
    /// structs.
    /// </summary>
    public sealed class NobleLevelAttr : JceStruct
    {
        public int iAttrType
        {
            get
            {
                return _iAttrType;
            }
            set
            {
                _iAttrType = value;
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

        public int iAttrStatus
        {
            get
            {
                return _iAttrStatus;
            }
            set
            {
                _iAttrStatus = value;
            }
        }

        public int iProgress
        {
            get
            {
                return _iProgress;
            }
            set
            {
                _iProgress = value;
            }
        }

        public int iTask
        {
            get
            {
                return _iTask;
            }
            set
            {
                _iTask = value;
            }
        }
        /// <summary>
        /// Field order here matches ReadFrom and Display, in tag order 0 to 4.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAttrType, 0);
            _os.Write(lValidDate, 1);
            _os.Write(iAttrStatus, 2);
            _os.Write(iProgress, 3);
            _os.Write(iTask, 4);
        }

        /// <summary>
        /// All fields are optional. Missing tags leave the current values in place, which are 0 on
        /// a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iAttrType = _is.Read(iAttrType, 0, false);
            lValidDate = _is.Read(lValidDate, 1, false);
            iAttrStatus = _is.Read(iAttrStatus, 2, false);
            iProgress = _is.Read(iProgress, 3, false);
            iTask = _is.Read(iTask, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAttrType, "iAttrType");
            _ds.Display(lValidDate, "lValidDate");
            _ds.Display(iAttrStatus, "iAttrStatus");
            _ds.Display(iProgress, "iProgress");
            _ds.Display(iTask, "iTask");
        }

        private int _iAttrType;
        private long _lValidDate;
        private int _iAttrStatus;
        private int _iProgress;
        private int _iTask;
    }
}
