/*
 * Bundles an AdVideoInfo, an AdAwardInfo and a VideoPosition as Jce tags 0, 1 and 2 of one
 * message.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class TreasureBoxAdvMsg : JceStruct
    {

		/// <summary>
		/// VideoInfo and AwardInfo start as null, while videoPosition is created when the object is
		/// built.
		/// </summary>
		public AdVideoInfo VideoInfo { get; set; }
		
		public AdAwardInfo AwardInfo { get; set; } 
		
		public override void ReadFrom(JceInputStream _is)
		{
			VideoInfo = (AdVideoInfo) _is.Read<AdVideoInfo>(VideoInfo, 0, false);
			AwardInfo = (AdAwardInfo) _is.Read<AdAwardInfo>(AwardInfo, 1, false);
            videoPosition = (VideoPosition)_is.Read(videoPosition, 2, false);
        }
		
		public override void WriteTo(JceOutputStream _os)
		{
			
			_os.Write(VideoInfo, 0);
			
			_os.Write(AwardInfo, 1);
            _os.Write(videoPosition, 2);
        }
		public VideoPosition videoPosition { get; set; } = new VideoPosition();
    }
}
