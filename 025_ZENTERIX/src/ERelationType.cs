namespace ZENTERIX
{
    public enum ERelationType
    {
        /// <summary>
        /// Same bit layout as ERelationOpCode; each relation and its reverse are separate bits.
        /// </summary>
        ERT_SUBSCRIBE_TO = 1, //订阅
        ERT_SUBSCRIBE_FROM = 2, //反订阅
        ERT_BLACK = 4, //黑名单
        ERT_BLACKED = 8 //被加入黑名单（反向）
    }
}
