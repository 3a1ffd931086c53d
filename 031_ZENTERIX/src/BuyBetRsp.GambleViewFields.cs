namespace ZENTERIX
{
    // The later fields of the bet answer that the box plug-in's (026) gamble views show (message, bet id, bettor); their
    // tags are not in the code, so they are not read from the stream and keep these defaults.
    public sealed partial class BuyBetRsp
    {
        public string sMsg { get; set; } = "";
        public long lBetId { get; set; }
        public long lBetUid { get; set; }
    }
}
