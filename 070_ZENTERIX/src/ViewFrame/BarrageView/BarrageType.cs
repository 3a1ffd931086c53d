namespace Zenterix.ViewFrame.BarrageView
{
    // BarrageClickedNotice.BarrageType is an int; 178 writes 1 for a TV barrage and 0 for a text one.
    public static class BarrageType
    {
        public const int TEXT_BARRAGE = 0;
        public const int TV_BARRAGE = 1;
    }
}
