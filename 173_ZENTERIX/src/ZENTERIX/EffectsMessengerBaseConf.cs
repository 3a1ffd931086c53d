/*
 * Holds one effect's base settings: an id, type and iBusiAuth codes, a weight, a start and end
 * time, status, platform, two effect-type codes and a name. The eleven fields map to Jce tags 0
 * through 10 in declaration order. WriteTo, ReadFrom and Display all follow that order, so a new
 * field needs the next free tag in all three methods. It is the tBaseConf part of
 * EffectsMessengerFullItem.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class EffectsMessengerBaseConf : JceStruct
    {
        private long _lEffectsId;
        private int _iType;
        private int _iBusiAuth;
        private long _lWeight;
        private long _lStartTime;
        private long _lEndTime;
        private int _iStatus;
        private int _iPlat;
        private int _iGameEffType;
        private int _iPidEffType;
        /// <summary>
        /// Set to an empty string in the constructor; it is the only reference-typed field, and the
        /// longs and ints default to zero.
        /// </summary>
        private string _sName;

        public EffectsMessengerBaseConf()
        {
            _sName = "";
        }
        public long lEffectsId
        {
            get => _lEffectsId;
            set => _lEffectsId = value;
        }

        public int iType
        {
            get => _iType;
            set => _iType = value;
        }

        public int iBusiAuth
        {
            get => _iBusiAuth;
            set => _iBusiAuth = value;
        }

        public long lWeight
        {
            get => _lWeight;
            set => _lWeight = value;
        }

        public long lStartTime
        {
            get => _lStartTime;
            set => _lStartTime = value;
        }

        public long lEndTime
        {
            get => _lEndTime;
            set => _lEndTime = value;
        }

        public int iStatus
        {
            get => _iStatus;
            set => _iStatus = value;
        }

        public int iPlat
        {
            get => _iPlat;

            set => _iPlat = value;

        }
        public int iGameEffType
        {
            get => _iGameEffType;
            set => _iGameEffType = value;
        }

        public int iPidEffType
        {
            get => _iPidEffType;
            set => _iPidEffType = value;
        }
        public string sName
        {
            get => _sName;
            set => _sName = value;
        }
        /// <summary>
        /// The tag numbers are each field's identity in the encoded data; renumbering or reusing
        /// one breaks decoding of data written with the old numbers. Only sName, the string, is
        /// written with the extra true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lEffectsId, 0);
            _os.Write(iType, 1);
            _os.Write(iBusiAuth, 2);
            _os.Write(lWeight, 3);
            _os.Write(lStartTime, 4);
            _os.Write(lEndTime, 5);
            _os.Write(iStatus, 6);
            _os.Write(iPlat, 7);
            _os.Write(iGameEffType, 8);
            _os.Write(iPidEffType, 9);
            _os.Write(sName, 10, true);
        }

        /// <summary>
        /// Every tag is read as optional, so input missing a tag leaves that property at the value
        /// it held before the call, which is zero or an empty string on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lEffectsId = _is.Read(lEffectsId, 0, false);
            iType = _is.Read(iType, 1, false);
            iBusiAuth = _is.Read(iBusiAuth, 2, false);
            lWeight = _is.Read(lWeight, 3, false);
            lStartTime = _is.Read(lStartTime, 4, false);
            lEndTime = _is.Read(lEndTime, 5, false);
            iStatus = _is.Read(iStatus, 6, false);
            iPlat = _is.Read(iPlat, 7, false);
            iGameEffType = _is.Read(iGameEffType, 8, false);
            iPidEffType = _is.Read(iPidEffType, 9, false);
            sName = _is.Read(sName, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(lEffectsId, "lEffectsId");
            d.Display(iType, "iType");
            d.Display(iBusiAuth, "iBusiAuth");
            d.Display(lWeight, "lWeight");
            d.Display(lStartTime, "lStartTime");
            d.Display(lEndTime, "lEndTime");
            d.Display(iStatus, "iStatus");
            d.Display(iPlat, "iPlat");
            d.Display(iGameEffType, "iGameEffType");
            d.Display(iPidEffType, "iPidEffType");
            d.Display(sName, "sName");
        }
    }
}
