/*
 * Plain data holder for a receptionist's figures: customer, order and purchase counts, a worth
 * value and an evaluation score.
 */
namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    public class ReceptionistData
    {
        public int iReceptionCustomerNum { get; set; }
        public float iReceptionWorth { get; set; }
        public int iReceptionOrderNum { get; set; }

        public double dEvaluteScore { get; set; }

        public int iPurchaseCustomerNum { get; set; }
    }
}
