using Zenterix.CloudGame.Module.Game;

namespace Zenterix.CloudGame.Utility
{
    internal static class StreamEncodeHelper
    {
        /// <summary>The encoding sent with EncodeParam; bitrate in bits per second.</summary>
        internal static CloudGameAVCodec CreateAVCodec(bool hwEncode, int bitrate, int codec)
        {
            return new CloudGameAVCodec
            {
                hw_encode = hwEncode,
                video_bitrate = bitrate,
                video_codec = codec
            };
        }
    }
}
