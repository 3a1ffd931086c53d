/*
 * Carries a JCE-encoded response made of an int code, a message string, three more ints and two
 * int-to-int maps under tags 0 to 6. WriteTo, ReadFrom and Display walk the same seven properties
 * in the same tag order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// mAward and mTotalAward have no initializer and stay null until they are set or read. The
    /// ints start at 0 and sMsg starts as an empty string.
    /// </summary>
    public sealed class AwardADTaskRsp : JceStruct
    {
        private int _iCode;
        public int iCode
        {
            get
            {
                return _iCode;
            }

            set
            {
                _iCode = value;
            }
        }

        private string _sMsg = "";
        public string sMsg
        {
            get
            {
                return _sMsg;
            }

            set
            {
                _sMsg = value;
            }
        }

        private int _iRound;
        public int iRound
        {
            get
            {
                return _iRound;
            }

            set
            {
                _iRound = value;
            }
        }

        private int _iRoundMax;
        public int iRoundMax
        {
            get
            {
                return _iRoundMax;
            }

            set
            {
                _iRoundMax = value;
            }
        }

        private int _iLucky;
        public int iLucky
        {
            get
            {
                return _iLucky;
            }

            set
            {
                _iLucky = value;
            }
        }

        public Dictionary<int, int> mAward
        {
            get;
            set;
        }

        public Dictionary<int, int> mTotalAward
        {
            get;
            set;
        }

        /// <summary>
        /// Writes tags 0 to 6 in order, passing the two maps through IDictionary so that the map
        /// overload is used.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMsg, 1, true);
            _os.Write(iRound, 2);
            _os.Write(iRoundMax, 3);
            _os.Write(iLucky, 4);
            _os.Write((IDictionary)mAward, 5);
            _os.Write((IDictionary)mTotalAward, 6);
        }

        /// <summary>
        /// Reads each tag as optional, so a missing tag returns the current value that was passed
        /// in. For example, a fresh object read from a reply holding only tag 0 keeps sMsg empty
        /// and keeps iRound, iRoundMax and iLucky at 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
            iRound = _is.Read(iRound, 2, false);
            iRoundMax = _is.Read(iRoundMax, 3, false);
            iLucky = _is.Read(iLucky, 4, false);
            // Both map reads return object and are cast back to Dictionary<int, int>.
            mAward = (Dictionary<int, int>)_is.Read<Dictionary<int, int>>(mAward, 5, false);
            mTotalAward = (Dictionary<int, int>)_is.Read<Dictionary<int, int>>(mTotalAward, 6, false);
        }

        /// <summary>
        /// Appends the seven properties with literal labels at the given level, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMsg, "sMsg");
            _ds.Display(iRound, "iRound");
            _ds.Display(iRoundMax, "iRoundMax");
            _ds.Display(iLucky, "iLucky");
            _ds.Display(mAward, "mAward");
            _ds.Display(mTotalAward, "mTotalAward");
        }
    }
}
