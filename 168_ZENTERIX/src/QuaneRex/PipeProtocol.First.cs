namespace QuaneRex
{
	public sealed partial class PipeProtocol
	{
		/// <summary>
		/// PlayerExeMgr's send stamp: 1 is always written, any other value must match its current
		/// index. It stays on this side of the pipe and is not serialized.
		/// </summary>
		public int iFirst { get; set; }
	}
}
