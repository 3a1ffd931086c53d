/*
 * Holds one badge entry: a style, the levels it covers, and a gray and a light image. Matching
 * checks the style first, then either an explicit level set filled by AddLevel or, when that set
 * is empty, the inclusive range iMinLevel to iMaxLevel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace BelvaTra.UI.Controls.LevelBadge
{
    /*
     * 一个视角的等级徽章的资源
     */
    public class ConsumeLevelBadgeBase
    {
        public ConsumeLevelBadgeBase()
        {
            // Each instance gets its own identifier so a caller can find this entry again when its
            // image files are reloaded.
            sGuid = System.Guid.NewGuid().ToString();
        }

        ~ConsumeLevelBadgeBase()
        {
            levelMatch?.Clear();
            grayImage = null;
            lightImage = null;
        }

        public bool IsMatchLevel(int level)
        {
            return levelMatch.Contains(level);
        }

        public void AddLevel(int level)
        {
            if (!levelMatch.Contains(level))
            {
                levelMatch.Add(level);
            }
        }
        public bool IsMatchResource(int level, int style)
        {
            // An empty set falls back to the range. With iStyle 0, iMinLevel 10 and iMaxLevel 19,
            // level 15 matches. Once any level has been added, only the added levels match and the
            // range is ignored.
            if (levelMatch.Count == 0)
            {
                return style == iStyle && (level >= iMinLevel && level <= iMaxLevel);
            }
            else
            {
                return style == iStyle && levelMatch.Contains(level);
            }
        }

        public bool IsResourceNull()
        {
            // True when either image is missing, so an entry with only one image loaded counts as
            // not ready.
            return grayImage == null || lightImage == null;
        }

        private HashSet<int> levelMatch = new HashSet<int>();

        public string sGuid = ""; // 随机生成一个标记，用于刷新该等级的资源

        public int iStyle = -1; // 等级样式标记
        public string sKeyName = ""; // 关键字
        public string sResourcePath = ""; // 资源
        public string sCachePath = ""; // 缓存目录

        public string sIconUrl = "";
        public string sIconHash = "";
        public bool bNeedDownload = false;

        public BitmapImage grayImage = null; // 灰度图
        public BitmapImage lightImage = null; // 非灰度图
        public int iMinLevel = 0;
        public int iMaxLevel = 0;

    }

}
