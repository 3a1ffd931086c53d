/*
 * Request record with three values: a ZENTERIX.UserId object at tag 0 and two integers at tags 1
 * and 2, written by WriteTo, read back by ReadFrom and listed by Display in that tag order.
 */
namespace LiveConfig
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class HomeLiveRecommendReq : JceStruct
    {
        public HomeLiveRecommendReq()
        {
        }

        /// <summary>
        /// Auto-property with no initializer, so tId is null until it is set or read, and WriteTo
        /// then passes that null to the stream as tag 0.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        public int ePlatform
        {
            get
            {
                return _ePlatform;
            }
            set
            {
                _ePlatform = value;
            }
        }

        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(tId, 0);
            _os.Write(ePlatform, 1);
            _os.Write(iType, 2);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            // tId is passed in as the read template and the result is cast back. A type other than
            // ZENTERIX.UserId at tag 0 would fail the cast here.
            tId = (ZENTERIX.UserId) _is.Read(tId, 0, false);
            ePlatform = _is.Read(ePlatform, 1, false);
            iType = _is.Read(iType, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(ePlatform, "ePlatform");
            _ds.Display(iType, "iType");
        }

        /// <summary>
        /// Both integer backing fields have no initializers and start at 0.
        /// </summary>
        private int _ePlatform;
        private int _iType;
    }
}
