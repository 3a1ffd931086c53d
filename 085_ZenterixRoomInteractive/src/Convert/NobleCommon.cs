using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive
{
    /// <summary>
    /// Noble helpers of the chat's converters and the noble entry effect.
    /// </summary>
    public static class NobleCommon
    {
        /// <summary>
        /// A NobleInfo or a NobleLevelInfo as a NobleLevelInfo (the same object for the latter);
        /// null for anything else.
        /// </summary>
        public static ZENTERIX.NobleLevelInfo GenerateNobleLevelInfoByObject(object obj)
        {
            if (obj is ZENTERIX.NobleInfo nobleInfo)
            {
                var levelInfo = new ZENTERIX.NobleLevelInfo();
                if (nobleInfo.tLevelAttr != null)
                {
                    levelInfo.iAttrType = nobleInfo.tLevelAttr.iAttrType;
                }
                levelInfo.iNobleLevel = nobleInfo.iNobleLevel;
                return levelInfo;
            }
            return obj as ZENTERIX.NobleLevelInfo;
        }

        /// <summary>
        /// The frames of a noble's entry animation. Their images are not in the code, so none:
        /// the effect control then plays nothing.
        /// </summary>
        public static List<BitmapImage> GetNobleEffectImageFrames(int iNobleLevel, int iAttachType)
        {
            return new List<BitmapImage>();
        }

        /// <summary>The three background images of the entry bar; none, as for the frames.</summary>
        public static List<BitmapImage> GetNobleEffectBarBkImageList(int iNobleLevel, int iAttachType)
        {
            return new List<BitmapImage>();
        }

        public static void ClearNobelEffectCache()
        {
        }
    }
}
