namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{
    // Written from its one caller (GuruInfo): the request posted with LocalCommDefine.RechargeReq, naming
    // the page the recharge window opens on.
    public class RechargeWin
    {
        public enum RechargeWndType
        {
            Month
        }

        public RechargeWndType SelectedOptionType { get; set; }
    }
}
