namespace ZENTERIX
{
    /// <summary>
    /// The later NobleBase (030's) also carries the level info and the logo; this older one has no
    /// tags for them, so they are only set by the code that builds a chat message (085).
    /// </summary>
    public sealed partial class NobleBase
    {
        public NobleLevelInfo tLevel { get; set; }

        public string sLogoUrl { get; set; } = "";
    }
}
