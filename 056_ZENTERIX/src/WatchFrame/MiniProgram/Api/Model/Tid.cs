/*
 * Tid wraps a TidInfo and is null by default; a new TidInfo has lUid and iTokenType set to -1 and
 * all its strings empty.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class Tid
    {
        public TidInfo tId { get; set; }
    }

    public class TidInfo
    {
        public long lUid { get; set; } = -1;

        public string sGuid { get; set; } = "";

        public string sToken { get; set; } = "";

        public string sZenteRixUA { get; set; } = "";

        public string sCookie { get; set; } = "";

        public int iTokenType { get; set; } = -1;
    }
}
