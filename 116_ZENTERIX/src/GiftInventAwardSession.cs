/*
 * Jce record with five fields: a string id, an integer status, two long values and a double, bound
 * to tags 0 to 4 in that order. WriteTo and ReadFrom use identical tags, so an instance written by
 * one side reads back field for field on the other. Display lists each field by name at the given
 * indent level.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventAwardSession : JceStruct
    {

        private string _sSessionId = "";
        public string sSessionId
        {
            get
            {
                return _sSessionId;
            }
            set
            {
                _sSessionId = value;
            }
        }

        private int _iStatus = 0;
        public int iStatus
        {
            get
            {
                return _iStatus;
            }
            set
            {
                _iStatus = value;
            }
        }

        private long _lTime = 0;
        public long lTime
        {
            get
            {
                return _lTime;
            }
            set
            {
                _lTime = value;
            }
        }

        private long _lInsertTime = 0;
        public long lInsertTime
        {
            get
            {
                return _lInsertTime;
            }
            set
            {
                _lInsertTime = value;
            }
        }

        /// <summary>
        /// Uses the double type, so WriteTo calls the double overload of Write and ReadFrom passes
        /// a double to Read to decode tag 4 as a double.
        /// </summary>
        private double _dPower = 0;
        public double dPower
        {
            get
            {
                return _dPower;
            }
            set
            {
                _dPower = value;
            }
        }

        /// <summary>
        /// The write order follows the tag numbers from 0 to 4, the same order ReadFrom uses to
        /// read them back.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sSessionId, 0);
            _os.Write(iStatus, 1);
            _os.Write(lTime, 2);
            _os.Write(lInsertTime, 3);
            _os.Write(dPower, 4);
        }

        /// <summary>
        /// Each read passes false, so a message lacking any of these tags is still accepted by
        /// these calls.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sSessionId = _is.Read(sSessionId, 0, false);
            iStatus = _is.Read(iStatus, 1, false);
            lTime = _is.Read(lTime, 2, false);
            lInsertTime = _is.Read(lInsertTime, 3, false);
            dPower = _is.Read(dPower, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sSessionId, "sSessionId");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lTime, "lTime");
            _ds.Display(lInsertTime, "lInsertTime");
            _ds.Display(dPower, "dPower");
        }
    }
}
