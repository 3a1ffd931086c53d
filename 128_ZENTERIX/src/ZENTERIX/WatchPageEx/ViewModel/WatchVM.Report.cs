namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// The room's stream source type and whether it is living, as StartBeginLiving is given
        /// them; the report page is told whether the room has video (source type 10 has none).
        /// </summary>
        public int iCurSourceType { get; set; }
        public bool bIsLiving { get; set; }
    }
}
