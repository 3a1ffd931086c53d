namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// The font colour of the viewer's barrage, sent with each message; white, as the older
        /// page's tool bar starts it.
        /// </summary>
        public int iBulletColor { get; set; } = 0xffffff;
    }
}
