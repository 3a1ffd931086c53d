/*
 * Response message holding a header and two lists, channelSets and channels, under Jce tags 0 to
 * 2. ReadFrom reads the same tags that WriteTo writes, and Display prints the fields in the same
 * order.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using QuaneRex;
namespace IXRANIA
{
	/// <summary>
	/// GetAllChannelsRsp
	/// </summary>
	public sealed class GetAllChannelsRsp : JceStruct
	{
		public GetAllChannelsRsp()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.respHeader, 0);
			// Casting the lists to object sends them to the writer's general overload for
			// collections. The header's cast to JceStruct picks the nested-struct overload.
			_os.Write((object)this.channelSets, 1);
			_os.Write((object)this.channels, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.respHeader = (VideoRespHeader)_is.Read(this.respHeader, 0, false);
			this.channelSets = (List<VideoChannelSet>)_is.Read(this.channelSets, 1, false);
			// Collection reads return object, so each result is cast back to the list type the
			// property declares.
			this.channels = (List<VideoChannel>)_is.Read(this.channels, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<VideoRespHeader>(this.respHeader, "respHeader");
			_ds.Display<VideoChannelSet>(this.channelSets, "channelSets");
			_ds.Display<VideoChannel>(this.channels, "channels");
		}
		/// <summary>
		/// All three properties are auto-properties with no initializer, so they are null until
		/// assigned or read.
		/// </summary>
		public VideoRespHeader respHeader
		{
			get;
			set;
		}
		public List<VideoChannelSet> channelSets
		{
			get;
			set;
		}
		public List<VideoChannel> channels
		{
			get;
			set;
		}
	}
}
