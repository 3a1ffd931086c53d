namespace ZENTERIX
{
    /// <summary>
    /// The later answer names the activity too (085's activity layer passes it to the activity's
    /// notify method); this version has no tag for it, so it stays 0.
    /// </summary>
    public sealed partial class ActivityDllNewRsp
    {
        public int iActivityId { get; set; }
    }
}
