using System;
using VelreNex.Applet;

namespace SynoTec.Gift.Effect.VapGift
{
    /// <summary>
    /// The VAP (video animation) gifts the main client asks to play. The VAP player is not in the
    /// code: a gift to play is kept as the current one and logged; none plays outside a room.
    /// </summary>
    public class VapGiftManager
    {
        private static readonly Lazy<VapGiftManager> lazyInstance = new Lazy<VapGiftManager>(() => new VapGiftManager());
        public static VapGiftManager Instance => lazyInstance.Value;

        public bool bInRoom { get; private set; }
        public VapGiftInfo CurrentInfo { get; private set; }
        public string sCurrentUrl { get; private set; } = "";

        public void OnBeginLiving(bool bEnter)
        {
            bInRoom = bEnter;
            if (!bEnter)
            {
                CurrentInfo = null;
                sCurrentUrl = "";
            }
        }

        public void SetInfo(VapGiftInfo info)
        {
            CurrentInfo = info;
        }

        public void PlayVapGift(string sUrl, string sJsonContents, string sLocalPath, bool bNeedReplay)
        {
            if (!bInRoom)
                return;
            sCurrentUrl = sUrl ?? "";
            LogHelper.LogInfo($"PlayVapGift url:{sUrl} local:{sLocalPath} replay:{bNeedReplay}");
        }

        public void OnClientMediaFailed(string sUrl)
        {
            if (sCurrentUrl == sUrl)
                sCurrentUrl = "";
            LogHelper.LogError($"VapGift media failed url:{sUrl}");
        }
    }
}
