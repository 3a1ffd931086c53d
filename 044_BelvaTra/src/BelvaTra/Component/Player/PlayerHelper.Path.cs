using System.IO;

namespace BelvaTra.Component.Player
{
    public partial class PlayerHelper
    {
        /// <summary>The player program to start: the one in the latest player's folder (the live room's player, 168).</summary>
        public string GetLatestPlayerPath()
        {
            return Path.Combine(GetLatestPlayerDir(), kPlayerExe);
        }
    }
}
