/*
 * Carries five statistics, four ints and one double, as a Jce response. WriteTo emits
 * iReceptionCustomerNum, iReceptionWorth, iReceptionOrderNum, dEvaluteScore and
 * iPurchaseCustomerNum under tags 0 through 4. ReadFrom restores them from the same tags, and
 * Display prints them in that order. The class does no arithmetic on the values; it only stores
 * and moves them.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Rsp implementation class of GetReceptionistDataByTimeRsp.
    /// </summary>
    public sealed class GetReceptionistDataByTimeRsp : JceStruct
    {
        public GetReceptionistDataByTimeRsp()
        {
        }

        /// <summary>
        /// All five backing fields are value types. A new instance therefore holds 0 or 0.0 in
        /// each, and no member can be null when written.
        /// </summary>
        private int _iReceptionCustomerNum;
        /// <summary>
        /// Gets or sets member iReceptionCustomerNum.
        /// </summary>
        public int iReceptionCustomerNum
        {
            get
            {
                return _iReceptionCustomerNum;
            }
            set
            {
                _iReceptionCustomerNum = value;
            }
        }

        private int _iReceptionWorth;
        /// <summary>
        /// Gets or sets member iReceptionWorth.
        /// </summary>
        public int iReceptionWorth
        {
            get
            {
                return _iReceptionWorth;
            }
            set
            {
                _iReceptionWorth = value;
            }
        }

        private int _iReceptionOrderNum;
        /// <summary>
        /// Gets or sets member iReceptionOrderNum.
        /// </summary>
        public int iReceptionOrderNum
        {
            get
            {
                return _iReceptionOrderNum;
            }
            set
            {
                _iReceptionOrderNum = value;
            }
        }

        /// <summary>
        /// The only double among the members. It goes out and comes back under tag 3, between two
        /// int tags.
        /// </summary>
        private double _dEvaluteScore;
        /// <summary>
        /// Gets or sets member dEvaluteScore.
        /// </summary>
        public double dEvaluteScore
        {
            get
            {
                return _dEvaluteScore;
            }
            set
            {
                _dEvaluteScore = value;
            }
        }

        private int _iPurchaseCustomerNum;
        /// <summary>
        /// Gets or sets member iPurchaseCustomerNum.
        /// </summary>
        public int iPurchaseCustomerNum
        {
            get
            {
                return _iPurchaseCustomerNum;
            }
            set
            {
                _iPurchaseCustomerNum = value;
            }
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iReceptionCustomerNum, 0);
            _os.Write(this.iReceptionWorth, 1);
            _os.Write(this.iReceptionOrderNum, 2);
            // Write binds its double overload here because dEvaluteScore is declared double.
            // Changing the member's type would change the overload and so what goes out under tag
            // 3.
            _os.Write(this.dEvaluteScore, 3);
            _os.Write(this.iPurchaseCustomerNum, 4);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iReceptionCustomerNum = _is.Read(this.iReceptionCustomerNum, 0, false);
            this.iReceptionWorth = _is.Read(this.iReceptionWorth, 1, false);
            this.iReceptionOrderNum = _is.Read(this.iReceptionOrderNum, 2, false);
            // The result of Read is cast to double before it is assigned to dEvaluteScore. The int
            // reads around it assign their results directly.
            this.dEvaluteScore = (double)_is.Read(this.dEvaluteScore, 3, false);
            this.iPurchaseCustomerNum = _is.Read(this.iPurchaseCustomerNum, 4, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            // Display labels each value with its member name and prints them in tag order.
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(iReceptionCustomerNum, "iReceptionCustomerNum");
            _jd.Display(iReceptionWorth, "iReceptionWorth");
            _jd.Display(iReceptionOrderNum, "iReceptionOrderNum");
            _jd.Display(dEvaluteScore, "dEvaluteScore");
            _jd.Display(iPurchaseCustomerNum, "iPurchaseCustomerNum");
        }
    }
    // GetReceptionistDataByTimeRsp
}
