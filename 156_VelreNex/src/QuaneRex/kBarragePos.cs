namespace QuaneRex
{
    /// <summary>
    /// Values start at 1, so default(kBarragePos) is 0 and matches no position.
    /// </summary>
    public enum kBarragePos
    {
        kPosGreatFull = 1,      // 全屏
        kPosFull = 2,           // 窗口全屏
        kPosHalf = 3,           // 半屏
        kPosTop = 4,           // 精简
    };
}
