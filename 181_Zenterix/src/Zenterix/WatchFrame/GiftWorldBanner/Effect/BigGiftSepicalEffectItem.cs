/*
 * A plain data holder for one queued big-gift effect. It carries the gift id, sender details,
 * frame position, combo count and bitmap, and flags for the god attribute and for replay.
 */
namespace Zenterix.WatchFrame.GiftWorldBanner.Effect
{
    public class BigGiftSepicalEffectItem
    {
        public int iPropId { get; set; }
        public string sPropName { get; set; } = "";
        public long lUserId { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";

        public int iFrameIndex { get; set; }
        public int iFrameCount { get; set; }
        public System.Windows.Media.Imaging.WriteableBitmap numComboBitmap;
        public int iComboCount { get; set; }
        public int iNumImgCount;  // 需占用的区间
        public int iComboFrameIndex;     // 数字区间的index

        public bool bIsGod;
        public int iNobleLevel { get; set; }

        public bool bNeedReplay;
    }
}
