namespace ZENTERIX
{
    public enum EPayType
    {
        /// <summary>
        /// Free is 0, then paid currencies 1 to 5 in member order.
        /// </summary>
        PAY_BY_FREE,
        PAY_BY_YB, //YB
        PAY_BY_GREENBEAN, //绿豆
        PAY_BY_WHITEBEAN, //白豆
        PAY_BY_GOLDTICKE, //黄豆
        PAY_BY_MIBI //米币
    }
}
