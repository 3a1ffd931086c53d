/*
 * Wait-list entry for one big gift effect, filled with sender, prop, combo and god flag when
 * queued.
 */
using System;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.Module.Effect.Model
{
    public class BigGiftSepicalEffectModel
    {
        public Int32 iPropId { get; set; }
        public String sPropName { get; set; } = "";

        public String sNick { get; set; } = "";
        public Int64 lUserId { get; set; } 

        public Int32 iFrameIndex { get; set; } 
        public Int32 iFrameCount { get; set; } 
        /// <summary>
        /// Overwritten by the wait-list update when the same sender repeats the same prop.
        /// </summary>
        public Int32 iComboCount { get; set; }
        public Int32 iNobleLevel { get; set; }

        public WriteableBitmap numComboBitmap;
        public Int32 iNumImgCount;
        public Int32 iComboFrameIndex;
        public Boolean bIsGod;
        public Boolean bNeedReplay;// 已经播放到固定时间重复次数了，需要重头播放
        public String sAvatar { get; set; } = "";// 用户头像
    }
}
