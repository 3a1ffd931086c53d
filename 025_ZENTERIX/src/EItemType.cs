namespace ZENTERIX
{
    public enum EItemType {
        /// <summary>
        /// Item ids start at 800001 and are not small indexes.
        /// </summary>
        HUYABI = 800001, //币
        RESIGNCARD = 800002, //补签卡
        EXP = 800003, //经验值
    };
}
