namespace Zenterix.MsgBus.UPBusiness
{
    /// <summary>
    /// The numeric values 0 and 1 are set explicitly and should stay fixed when new kinds are
    /// added.
    /// </summary>
    public enum BarrageTipType
    {
        BARRAGE_TIPTYPE_FORBID = 0, //表示禁止词
        BARRAGE_TIPTYPE_AGAINST = 1, //表示告诫
        BarrageTipType_AGAINST = BARRAGE_TIPTYPE_AGAINST,
        BarrageTipType_REPORT = 2,
        // a super manager's tip on a super barrage (085's tool bar)
        SUPER_BARRAGE = 3,
    }
}
