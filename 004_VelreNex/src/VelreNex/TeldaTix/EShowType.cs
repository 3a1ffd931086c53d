/*
 * Kinds of ad display; None is -1, so Xfq is 0 and Applet, the last, is 12.
 */
namespace VelreNex.TeldaTix
{
    public enum EShowType
    {
        None = -1,

        Xfq,

        Banner,

        Title,

        Search,

        Navi,

        TreasureBox,

        Reward,

        Offline,

        HomePageCard,

        LivePageCard,

        SmallWindmill,

        PreRoll,

        Applet,
    }
}
