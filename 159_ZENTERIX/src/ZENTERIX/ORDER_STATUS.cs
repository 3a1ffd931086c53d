namespace ZENTERIX
{
    // The order states the order views switch on; the code gives no values, so they are numbered from 0
    // in the order the callers first name them (see README).
    public enum ORDER_STATUS
    {
        _EnumOrderAppeal2GuruFail,
        _EnumOrderPay,
        _EnumOrderCanncleRemainAsk,
        _EnumOrderConfirming,
        _EnumOrderServering,
        _EnumOrderFinish,
        _EnumOrderIntoRefundWait,
        _EnumOrderBoss2TechnicianAppeal,
        _EnumOrderBoss2CustomerReject,
        _EnumOrderDone,
    }
}
