namespace ZENTERIX
{
    public sealed partial class UserProfile
    {
        /// <summary>
        /// The presenter's last live; the live room pages (128, 143, 159, 178) read its game, title,
        /// nick, source type and start time. Its type and tag 2 are guessed: no file names them.
        /// </summary>
        public GameLiveInfo tRecentLive
        {
            get; set;
        }
    }
}
