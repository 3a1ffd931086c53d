#pragma warning disable 1591

namespace ZENTERIX
{
    /// <summary>
    /// The receptionist's figures: customers received, their worth in hundredths, orders, the
    /// evaluation score and the customers who bought during this service. No file gives the tags:
    /// in the order the callers read the fields.
    /// </summary>
    public sealed class GetReceptionistDataByTimeRsp : Wup.Jce.JceStruct
    {
        public int iReceptionCustomerNum { get; set; }

        public int iReceptionWorth { get; set; }

        public int iReceptionOrderNum { get; set; }

        public double dEvaluteScore { get; set; }

        public int iPurchaseCustomerNum { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iReceptionCustomerNum, 0);
            _os.Write(iReceptionWorth, 1);
            _os.Write(iReceptionOrderNum, 2);
            _os.Write(dEvaluteScore, 3);
            _os.Write(iPurchaseCustomerNum, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iReceptionCustomerNum = _is.Read(iReceptionCustomerNum, 0, false);
            iReceptionWorth = _is.Read(iReceptionWorth, 1, false);
            iReceptionOrderNum = _is.Read(iReceptionOrderNum, 2, false);
            dEvaluteScore = _is.Read(dEvaluteScore, 3, false);
            iPurchaseCustomerNum = _is.Read(iPurchaseCustomerNum, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iReceptionCustomerNum, "iReceptionCustomerNum");
            _ds.Display(iReceptionWorth, "iReceptionWorth");
            _ds.Display(iReceptionOrderNum, "iReceptionOrderNum");
            _ds.Display(dEvaluteScore, "dEvaluteScore");
            _ds.Display(iPurchaseCustomerNum, "iPurchaseCustomerNum");
        }
    }; // End of struct GetReceptionistDataByTimeRsp
}
