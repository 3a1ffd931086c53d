namespace Zenterix.PlayerModel.Model
{
    public partial class StreamItem
    {
        /// <summary>
        /// How the viewer holds this stream: 0 and 1 free, 2 by a paid right, 3 by a trial
        /// (WatchPageEx's toast on a switch names it).
        /// </summary>
        public int iEnableMethod { get; set; }

        /// <summary>
        /// Whether this viewer may pick the stream (WatchPageEx's stream choice skips the others).
        /// </summary>
        public bool bEnabled { get; set; } = true;
    }
}
