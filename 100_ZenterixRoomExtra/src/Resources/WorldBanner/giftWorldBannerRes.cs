namespace Zenterix.RoomExtra.Resources.WorldBanner
{
    // The world banner's built-in config, read from the part's resources as 181's generated class reads
    // its own; the tree holds no resx of it, so the lookup fails and the caller logs it.
    internal class giftWorldBannerRes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Zenterix.RoomExtra.Resources.WorldBanner.giftWorldBannerRes", typeof(giftWorldBannerRes).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string gift_banner_cfg
        {
            get { return ResourceManager.GetString("gift_banner_cfg"); }
        }
    }
}
