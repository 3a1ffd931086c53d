/*
 * Request describing local engine components on tags 0 to 4: a channel ID, a version string, two
 * string arrays of component paths and names, and a separate count. The arrays start empty rather
 * than null, and ReadFrom requires every tag.
 */
using System;
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class StartInstallLocalEngineReq : JceStruct
	{
		public uint ChannelId { get; set; } = 0;

		public string Version { get; set; } = "";

		public string[] ComponentsPaths { get; set; } = System.Array.Empty<string>();

		public string[] ComponentsNames { get; set; } = System.Array.Empty<string>();

		/// <summary>
		/// This value is serialized as its own field and is never derived from the length of either
		/// array, so nothing here keeps it in step with them.
		/// </summary>
		public uint ComponentCount { get; set; } = 0;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.ChannelId, 0);
			_os.Write(this.Version, 1, true);
			_os.Write(this.ComponentsPaths, 2);
			_os.Write(this.ComponentsNames, 3);
			_os.Write(this.ComponentCount, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.ChannelId = _is.Read<uint>(this.ChannelId, 0, true);
			this.Version = _is.Read<string>(this.Version, 1, true);
			this.ComponentsPaths = _is.Read<string[]>(this.ComponentsPaths, 2, true);
			this.ComponentsNames = _is.Read<string[]>(this.ComponentsNames, 3, true);
			this.ComponentCount = _is.Read<uint>(this.ComponentCount, 4, true);
		}
	}
}
