using Zenterix.WatchFrame.GiftWorldBanner.Banner.Func;

namespace Zenterix.WatchFrame.GiftWorldBanner.ViewModel
{
    public partial class GiftWorldBannerModel
    {
        // The sender's noble level, 0 for none.
        public int NobleLevel
        {
            get { return tNobleLevel != null ? tNobleLevel.iNobleLevel : 0; }
        }
    }

    public partial class GiftWorldBannerViewModel
    {
        // The room being watched, which a banner click does not jump to again.
        public long lTid
        {
            get { return Zenterix.MsgBus.CenterInfo.Instance.lRoomTid; }
        }

        public long lSid
        {
            get { return Zenterix.MsgBus.CenterInfo.Instance.lRoomSid; }
        }

        public string GetWorldBannerCachePath(int propId)
        {
            return BannerResMgr.Instance().GetWorldBannerCachePath(propId);
        }

        // The plain config of a gift: no god tier, not upgraded.
        public GiftBannerCfgItem GetBannerConfigByPropId(int propid)
        {
            return GetBannerConfigByPropId(propid, false, false);
        }
    }
}
