/*
 * Stores one user decoration entry as a Jce struct: a nested DecoBaseInfo (tag 0), two ints (tags
 * 1 and 2) and an expiry long (tag 3), written, read and displayed in that order.
 */
namespace ZENTERIX
{
    /// <summary>
    /// UserDecoInfo 用户挂件信息
    /// </summary>
    using System.Text;
    using Wup.Jce;


    /// <summary>
    /// A new instance writes 0 for tag 1 and 1 for tag 2, because iEffect alone has a non-zero
    /// initializer.
    /// </summary>
    public sealed class UserDecoDetailInfo : JceStruct
    {

        public ZENTERIX.DecoBaseInfo tBaseInfo
        {
            get;
            set;
        }
        private int _iWear;

        public int iWear
        {
            get
            {
                return _iWear;
            }
            set
            {
                _iWear = value;
            }
        }
        /// <summary>
        /// Defaults to 1 rather than 0, so an instance built without setting it still writes 1 for
        /// tag 2.
        /// </summary>
        private int _iEffect = 1;

        public int iEffect
        {
            get
            {
                return _iEffect;
            }
            set
            {
                _iEffect = value;
            }
        }
        /// <summary>
        /// Long under tag 3 that starts at 0; no unit is applied in this class.
        /// </summary>
        private long _lExpireTime;

        public long lExpireTime
        {
            get
            {
                return _lExpireTime;
            }
            set
            {
                _lExpireTime = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tBaseInfo, 0);
            _os.Write(this.iWear, 1);
            _os.Write(this.iEffect, 2);
            _os.Write(this.lExpireTime, 3);
        }
        /// <summary>
        /// The current values, including iEffect's default of 1, are passed into each read;
        /// tBaseInfo is cast back from object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tBaseInfo = (ZENTERIX.DecoBaseInfo)_is.Read(this.tBaseInfo, 0, false);
            this.iWear = _is.Read(this.iWear, 1, false);
            this.iEffect = _is.Read(this.iEffect, 2, false);
            this.lExpireTime = _is.Read(this.lExpireTime, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tBaseInfo, "tBaseInfo");
            _ds.Display(this.iWear, "iWear");
            _ds.Display(this.iEffect, "iEffect");
            _ds.Display(this.lExpireTime, "lExpireTime");
        }
    }

}
