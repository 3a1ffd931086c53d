namespace ZENTERIX
{
    /*
     *    pk小礼物.
    */
    public enum EPKGiftType
    {
        /// <summary>
        /// 0 is a gift not exclusive to PK; 1 to 5 are PK gifts.
        /// </summary>
        EPK_GIFT_NONE = 0, //非pk专属礼物
        EPK_GIFT_WHITE_BEAN = 1, //白豆
        EPK_GIFT_GOLD_BEAN = 2, //黄豆
        EPK_GIFT_MENG = 3, //萌
        EPK_GIFT_BA = 4, //霸
        EPK_GIFT_LANG = 5, //狼
    };
}
