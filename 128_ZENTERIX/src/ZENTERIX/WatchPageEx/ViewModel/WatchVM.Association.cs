namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// The room's top channel, which the guild panel asks the channel's living info by.
        /// </summary>
        public long lCurTid { get; set; }
    }
}
