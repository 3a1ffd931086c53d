/*
 * Streamer data; streamerSex is a plain int, so SexType names only the values 1 and 2, and nothing
 * enforces them.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class StreamerInfo
    {
        public enum SexType
        {
            Male = 1,
            Female = 2
        }

        public string streamerNick { get; set; }

        public string streamerAvatarUrl { get; set; }

        public int streamerSex { get; set; }

        public string streamerRoomId { get; set; }

        public int streamerLevel { get; set; }
    }
}
