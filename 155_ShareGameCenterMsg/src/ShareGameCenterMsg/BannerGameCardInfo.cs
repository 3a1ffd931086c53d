using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// Banner game card notice. The proxy only matches it by type name and hands the whole struct to
    /// the game-center plugin, so it carries no field of its own here.
    /// </summary>
    public class BannerGameCardInfo : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }
}
