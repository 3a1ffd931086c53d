namespace BelvaTra.UI
{
    public static class SkinHelper
    {
        /// <summary>
        /// True while the dark skin is on; the skin switch sets it.
        /// </summary>
        public static bool bDarkSkin { get; set; }
    }
}
