/*
 * Holds two long values, lFinalPrice and lOriginalPrice, encoded as JCE tags 0 and 1.
 * ACPCMasterListItem nests it under tag 6. Nothing in this class checks how the two values relate
 * to each other.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACPCMasterListPrice : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._lFinalPrice, 0);
            _os.Write(this._lOriginalPrice, 1);
        }

        /// <summary>
        /// Both tags are optional, so a stream carrying only tag 0 leaves lOriginalPrice at its
        /// previous value, which is 0 on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lFinalPrice = _is.Read(this.lFinalPrice, 0, false);
            this.lOriginalPrice = _is.Read(this.lOriginalPrice, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lFinalPrice, "lFinalPrice");
            _jd.Display(this.lOriginalPrice, "lOriginalPrice");
        }


        /// <summary>
        /// Both longs start at 0. No unit or scale is applied anywhere in this class.
        /// </summary>
        private long _lFinalPrice;

        private long _lOriginalPrice;

        public long lFinalPrice
        {
            get
            {
                return this._lFinalPrice;
            }
            set
            {
                this._lFinalPrice = value;
            }
        }

        public long lOriginalPrice
        {
            get
            {
                return this._lOriginalPrice;
            }
            set
            {
                this._lOriginalPrice = value;
            }
        }
    }
}
