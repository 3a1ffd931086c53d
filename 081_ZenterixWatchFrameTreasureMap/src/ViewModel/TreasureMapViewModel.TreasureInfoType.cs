namespace Zenterix.WatchFrame.TreasureMap.ViewModel
{
    public partial class TreasureMapViewModel
    {
        /// <summary>
        /// iTreasureType of the current chest (push notice or query answer); the control picks the
        /// opening animation by it (TreasureMapInfo.EType).
        /// </summary>
        public int treasureInfoType { get; set; }
    }
}
