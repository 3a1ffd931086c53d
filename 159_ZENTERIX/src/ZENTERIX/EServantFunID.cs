namespace ZENTERIX
{
    /// <summary>
    /// Push URIs the IM order panel registers for; 1060003 carries an ACOrderInfo (the older panel,
    /// 035's, reads the same push by that number).
    /// </summary>
    public enum EServantFunID
    {
        eJiaoyou_User_Get_Order_Push = 1060003,
    }
}
