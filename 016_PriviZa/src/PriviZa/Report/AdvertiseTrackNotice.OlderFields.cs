using Wup.Jce;

namespace PriviZa.Report
{
	// Fields of the older track notice that 104's ad models still set; this version's
	// ReadFrom/WriteTo do not carry them.
	public partial class AdvertiseTrackNotice
	{
		public string Se { get; set; } = "";

		public JceStruct AdHsReportInfo { get; set; }
	}
}
