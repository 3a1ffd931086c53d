namespace Zenterix.MsgBus.UPWork
{
    /// <summary>
    /// Asks the recharge module to open its window; posted by DispatcherProxy.ShowToRecharge.
    /// </summary>
    public class ShowRecharge
    {
        public enum ShowType
        {
            Normal,
        }

        public enum RechargeType
        {
            Recharge,
        }

        public ShowType eShowType { get; set; }
        public RechargeType eRechargeType { get; set; }
    }
}
