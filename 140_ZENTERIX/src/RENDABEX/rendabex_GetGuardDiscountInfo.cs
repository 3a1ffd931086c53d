/*
 * Defines two independent Jce structs. The first carries a nested ZENTERIX.UserId at tag 0 and a
 * long at tag 1. The second carries an int, two longs and a string at tags 0 to 3. Each writes,
 * reads and displays its fields in the same tag order, and their tag numbers each restart at 0.
 */
using System.Text;
using Wup.Jce;
namespace RENDABEX
{
    public sealed class GetGuardDiscountInfoReq : Wup.Jce.JceStruct 
    {
        /// <summary>
        /// Null on a new instance, since it has no initializer. WriteTo sends whatever it holds at
        /// tag 0.
        /// </summary>
        public ZENTERIX.UserId tId
        {
            get;
            set;
        }
        private long _pid;
        public long pid
        {
            get
            {
                return this._pid;
            }
            set
            {
                this._pid = value;
            }
        }
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this.tId, 0);
            _os.Write(this._pid, 1);
        }
        
        /// <summary>
        /// tId comes back through a cast to ZENTERIX.UserId. If the stream lacks tag 0 it keeps its
        /// prior value, which is null on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this.tId = (ZENTERIX.UserId)(object)_is.Read(this.tId, 0, false);
            this._pid = _is.Read(this._pid, 1, false);
        }
        
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this._pid, "pid");
        }
    }
    /// <summary>
    /// All four fields have defaults, 0 or "", so a new instance has no null members.
    /// </summary>
    public sealed class GetGuardDiscountInfoRsp : Wup.Jce.JceStruct 
    {
        private int _discountStatus;
        public int discountStatus
        {
            get
            {
                return this._discountStatus;
            }
            set
            {
                this._discountStatus = value;
            }
        }
        /// <summary>
        /// discountPrice and originalPrice are independent longs. Nothing here computes one from
        /// the other or checks that the discount is lower.
        /// </summary>
        private long _discountPrice;
        public long discountPrice
        {
            get
            {
                return this._discountPrice;
            }
            set
            {
                this._discountPrice = value;
            }
        }
        private long _originalPrice;
        public long originalPrice
        {
            get
            {
                return this._originalPrice;
            }
            set
            {
                this._originalPrice = value;
            }
        }
        private string _cornerUrl = "";
        public string cornerUrl
        {
            get
            {
                return this._cornerUrl;
            }
            set
            {
                this._cornerUrl = value;
            }
        }
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this._discountStatus, 0);
            _os.Write(this._discountPrice, 1);
            _os.Write(this._originalPrice, 2);
            _os.Write(this._cornerUrl, 3, true);
        }
        
        /// <summary>
        /// Reads tags 0 to 3 as optional into the backing fields, keeping the current values for
        /// any tag the stream lacks.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this._discountStatus = _is.Read(this._discountStatus, 0, false);
            this._discountPrice = _is.Read(this._discountPrice, 1, false);
            this._originalPrice = _is.Read(this._originalPrice, 2, false);
            this._cornerUrl = _is.Read(this._cornerUrl, 3, false);
        }
        
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._discountStatus, "discountStatus");
            _ds.Display(this._discountPrice, "discountPrice");
            _ds.Display(this._originalPrice, "originalPrice");
            _ds.Display(this._cornerUrl, "cornerUrl");
        }
    }
}
