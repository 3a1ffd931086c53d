using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Short video link together with its cover and text. Tags run 0 to 10 with 8 unused. WriteTo,
    /// ReadFrom and Display list the fields in the same order, so a new field has to go into all
    /// three.
    /// </summary>
    public sealed class MomentUrl : JceStruct
    {
        public MomentUrl()
        {
        }

        private string _sCover = "";
        public string sCover
        {
            get
            {
                return _sCover;
            }
            set
            {
                _sCover = value;
            }
        }

        private string _sUrl = "";
        public string sUrl
        {
            get
            {
                return _sUrl;
            }
            set
            {
                _sUrl = value;
            }
        }

        private int _iDirection = 0;
        public int iDirection
        {
            get
            {
                return _iDirection;
            }
            set
            {
                _iDirection = value;
            }
        }

        private int _iDuration = 0;
        public int iDuration
        {
            get
            {
                return _iDuration;
            }
            set
            {
                _iDuration = value;
            }
        }

        private string _sFileMD5 = "";
        public string sFileMD5
        {
            get
            {
                return _sFileMD5;
            }
            set
            {
                _sFileMD5 = value;
            }
        }

        private string _sText = "";
        public string sText
        {
            get
            {
                return _sText;
            }
            set
            {
                _sText = value;
            }
        }

        private int _iIsIllegal = 0;
        public int iIsIllegal
        {
            get
            {
                return _iIsIllegal;
            }
            set
            {
                _iIsIllegal = value;
            }
        }

        private int _iCoverWidth = 0;
        public int iCoverWidth
        {
            get
            {
                return _iCoverWidth;
            }
            set
            {
                _iCoverWidth = value;
            }
        }

        private int _iCoverHeight = 0;
        public int iCoverHeight
        {
            get
            {
                return _iCoverHeight;
            }
            set
            {
                _iCoverHeight = value;
            }
        }

        private MomentOriginalPicMetaData _tOriPicMeta = null;
        public MomentOriginalPicMetaData tOriPicMeta
        {
            get
            {
                return _tOriPicMeta;
            }
            set
            {
                _tOriPicMeta = value;
            }
        }

        /// <summary>
        /// Fields go out in ascending tag order. The tag numbers are the wire contract and must
        /// stay as they are for existing peers to decode this record.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_sCover, 0, true);
            _os.Write(_sUrl, 1, true);
            _os.Write(_iDirection, 2);
            _os.Write(_iDuration, 3);
            _os.Write(_sFileMD5, 4, true);
            _os.Write(_sText, 5, true);
            _os.Write(_iIsIllegal, 6);
            _os.Write(_iCoverWidth, 7);
            // Tag 8 is skipped here: iCoverHeight goes out under tag 9, straight after iCoverWidth
            // at 7. Peers decode the height from 9, so the number must not change, and if tag 8 is
            // ever used its write belongs between these two lines.
            _os.Write(_iCoverHeight, 9);
            _os.Write(_tOriPicMeta, 10);
        }

        /// <summary>
        /// Every Read passes the required flag off. A tag missing from the input leaves the field
        /// at its current value: "" or 0 on a fresh instance, or the old value when an instance is
        /// reused. Reads keep the same ascending tag order as WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._sCover = _is.Read(_sCover, 0, false);
            this._sUrl = _is.Read(_sUrl, 1, false);
            this._iDirection = _is.Read(_iDirection, 2, false);
            this._iDuration = _is.Read(_iDuration, 3, false);
            this._sFileMD5 = _is.Read(_sFileMD5, 4, false);
            this._sText = _is.Read(_sText, 5, false);
            this._iIsIllegal = _is.Read(_iIsIllegal, 6, false);
            this._iCoverWidth = _is.Read(_iCoverWidth, 7, false);
            // Read from tag 9 to match WriteTo. Tag 8 is never read, so whatever a sender puts
            // there is passed over.
            this._iCoverHeight = _is.Read(_iCoverHeight, 9, false);
            // The struct overload of Read returns object, so the cast is needed. If the tag holds
            // a different type, the cast throws InvalidCastException instead of yielding null.
            this._tOriPicMeta = (MomentOriginalPicMetaData)_is.Read(_tOriPicMeta, 10, false);
        }

        /// <summary>
        /// Prints each field under its property name, for logs only. It has no effect on the wire
        /// format.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_sCover, "sCover");
            _ds.Display(_sUrl, "sUrl");
            _ds.Display(_iDirection, "iDirection");
            _ds.Display(_iDuration, "iDuration");
            _ds.Display(_sFileMD5, "sFileMD5");
            _ds.Display(_sText, "sText");
            _ds.Display(_iIsIllegal, "iIsIllegal");
            _ds.Display(_iCoverWidth, "iCoverWidth");
            _ds.Display(_iCoverHeight, "iCoverHeight");
            _ds.Display(_tOriPicMeta, "tOriPicMeta");
        }

    }
}
