using System;

namespace Zenterix.MessageBus.CmdVideo
{
    /// <summary>
    /// The team room (046) asks the live room's player (178) to mute (IsMute, to volume) while its
    /// speakers talk, getting the old volume back through act, and to restore it (IsMute false).
    /// </summary>
    public class TeamateMuteVideoVolume
    {
        public bool IsMute { get; set; } = true;
        public int volume { get; set; }
        public Action<int> act { get; set; }
    }
}
