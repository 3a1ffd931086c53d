/*
 * Data record for one movie entry: channel, subchannel, presenter and source-type numbers parsed
 * from the entry's action string, plus title, nickname, avatar and cover URLs, with strings
 * defaulting to empty.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.MovieHub.Model
{
    using BelvaTra.UI;
    public class MovieListItem : ViewModelBase
    {
        public long lChannelId { get; set; }
        public long lSubchannel { get; set; }
        public long lPid { get; set; }
        public int iSourceType { get; set; }
        public string sMovieName { get; set; } = "";
        public string sNick { get; set; } = "";
        public string sAvatarUrl { get; set; } = "";
        public string sVideoUrl { get; set; } = "";
    }
}
