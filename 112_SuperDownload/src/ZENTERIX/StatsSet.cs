/*
 * Holds four summary statistics, a sum, a maximum, a minimum and a sample count, as a Jce struct.
 * WriteTo emits them under tags 0 to 3, ReadFrom fills them back from the same tags, and Display
 * writes them as named text fields. The properties are plain pass-throughs, so callers set the
 * values directly before writing.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class StatsSet : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Nothing here checks that the minimum stays below the maximum or that the sum matches the
        /// sample count.
        /// </summary>
        private double _fSum         = 0;
        private double _fMaxValue    = 0;
        private double _fMinValue    = 0;
        private long _lSampleCnt     = 0L;

        public double fSum
        {
            get
            {
                return _fSum;
            }
            set
            {
                _fSum = value;
            }
        }

        public double fMaxValue
        {
            get
            {
                return _fMaxValue;
            }
            set
            {
                _fMaxValue = value;
            }
        }

        public double fMinValue
        {
            get
            {
                return _fMinValue;
            }
            set
            {
                _fMinValue = value;
            }
        }

        public long lSampleCnt
        {
            get
            {
                return _lSampleCnt;
            }
            set
            {
                _lSampleCnt = value;
            }
        }

        #region Serialization and Deserialization
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // These tags must match the ones in ReadFrom, or a written struct will read back into
            // the wrong fields.
            _os.Write(fSum, 0);
            _os.Write(fMaxValue, 1);
            _os.Write(fMinValue, 2);
            _os.Write(lSampleCnt, 3);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read passes the property's current value along with its tag, and the result is
            // cast back to double for the three double fields.
            fSum            = (double)_is.Read(fSum, 0, false);
            fMaxValue       = (double)_is.Read(fMaxValue, 1, false);
            fMinValue       = (double)_is.Read(fMinValue, 2, false);
            lSampleCnt      = _is.Read(lSampleCnt, 3, false);
        }
        #endregion
        
        #region Display
        public override void Display(StringBuilder _os, int _level)
        {
            // The displayer takes the shared builder and _level, then writes each field under its
            // given name.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(fSum, "fSum");
            _ds.Display(fMaxValue, "fMaxValue");
            _ds.Display(fMinValue, "fMinValue");
            _ds.Display(lSampleCnt, "lSampleCnt");
        }
        #endregion
    }
}
