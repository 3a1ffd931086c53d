/*
 * Resolves a badge image for a level and style by searching a list of badge entries first, then
 * falling back to images built into the application. One shared instance is reached through
 * Instance, and LevelBadgeCtrl asks it for gray or light images whenever its inputs change.
 * Fallback lookups clamp level and style and reuse a cached built-in entry when one matches.
 * Otherwise they build an entry for the whole level bracket and cache it. RefreshResuource finds
 * an entry by its identifier and reloads that entry's two PNG files from its resource folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Timers;
using System.Windows.Media.Imaging;
using BelvaTra.Log;

namespace BelvaTra.UI.Controls.LevelBadge
{
    /// <summary>
    /// 消费等级图标单例类
    /// </summary>
    public class ConsumeLevelBageIcon
    {
        /// <summary>
        /// Lazy creates the instance on the first read of Instance, and its default mode lets only
        /// one thread run the factory.
        /// </summary>
        private static readonly Lazy<ConsumeLevelBageIcon> LazyInstance = new Lazy<ConsumeLevelBageIcon>(() => new ConsumeLevelBageIcon());

        public static ConsumeLevelBageIcon Instance
        {
            get
            {
                return LazyInstance.Value;
            }
        }

        public ConsumeLevelBageIcon()
        {
        }
        private string _sConsumeLevelBadgeVersion = ""; // 版本标记
        /// <summary>
        /// Entries searched first by GetGrayImage and GetLightImage; list order matters because the
        /// first match wins.
        /// </summary>
        private List<ConsumeLevelBadgeBase> _mapConsumeLevelBadge = new List<ConsumeLevelBadgeBase>(); // 等级徽章关系
        /// <summary>
        /// Cache of built-in entries made by LoadBaseLevelBadgeResource; it is only added to here
        /// and never cleared.
        /// </summary>
        private List<ConsumeLevelBadgeBase> _baseConsumeLevelBadge = new List<ConsumeLevelBadgeBase>(); // 兜底等级徽章

        /// <summary>
        /// Upper bounds of the style-0 built-in brackets. Each bracket runs from the previous bound
        /// plus one up to its own bound, for example 40 to 44, and 0 is a bracket of its own.
        /// </summary>
        private int[] _defaultLevelBadge = new int[] { 0, 9, 19, 29, 39, 44, 49, 59, 99};
        public void UpdateLevelBadgeResource()
        {
            UpdateConsumeLevelBadgeResource();
        }

        /// <summary>
        /// 获取资源等级路径
        /// </summary>
        /// <returns></returns>
        private static string GetBasePath()
        {
            string basicPath = System.IO.Path.Combine(FXService.Instance.AppTempPath, "LevelBadget");
            return basicPath;
        }

        /// <summary>
        /// Creates the shared badge folder under the app temp path if it is absent, then returns a
        /// path inside it named by the hash.
        /// </summary>
        private static string GetResourcePath(string keyName, string hash)
        {
            string basicPath = System.IO.Path.Combine(FXService.Instance.AppTempPath, "LevelBadget");
            if (!System.IO.Directory.Exists(basicPath))
            {
                System.IO.Directory.CreateDirectory(basicPath);
            }
            return System.IO.Path.Combine(basicPath, hash);
        }

        /// <summary>
        /// 更新消费等级的资源
        /// </summary>
        private void UpdateConsumeLevelBadgeResource()
        {
        }
        /// <summary>
        /// Returns the live list rather than a copy, so anything a caller adds or removes changes
        /// what later lookups see.
        /// </summary>
        public List<ConsumeLevelBadgeBase> GetResources()
        {
            return _mapConsumeLevelBadge;
        }

        /// <summary>
        /// 刷新资源
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public bool RefreshResuource(string guid)
        {
            try
            {
                // Only the first entry whose identifier equals guid is refreshed. A guid with no
                // match leaves the loop and returns false.
                foreach (var item in _mapConsumeLevelBadge)
                {
                    if (item.sGuid == guid)
                    {
                        // A missing folder or missing file leaves that image as it was, so an
                        // image loaded earlier survives a partial refresh.
                        if (System.IO.Directory.Exists(item.sResourcePath))
                        {
                            string grayPath = System.IO.Path.Combine(item.sResourcePath, "gray.png");
                            if (System.IO.File.Exists(grayPath))
                            {
                                item.grayImage = new BitmapImage(new Uri(grayPath));
                                // Freezing makes the bitmap read-only, which lets it be used from
                                // threads other than the one that created it.
                                item.grayImage.Freeze();

                            }

                            string lightPath = System.IO.Path.Combine(item.sResourcePath, "light.png");
                            if (System.IO.File.Exists(lightPath))
                            {
                                item.lightImage = new BitmapImage(new Uri(lightPath));
                                item.lightImage.Freeze();
                            }
                        }

                        // True only when both images are present after the attempt, whether they
                        // were just loaded or kept from before.
                        return item.grayImage != null && item.lightImage != null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("LevelBadge", "RefreshResuource Exception: " + ex.Message);
            }
            
            return false;
        }

        /// <summary>
        /// 获取灰度图
        /// </summary>
        /// <param name="level"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public BitmapImage GetGrayImage(int level, int style)
        {
            try
            {
                foreach (var item in _mapConsumeLevelBadge)
                {
                    // The first matching entry decides, and its gray image is returned even when
                    // that image is null. The built-in fallback runs only when no entry matches at
                    // all.
                    if (item.IsMatchResource(level, style))
                    {
                        return item.grayImage;
                    }
                }

                return GetDefaultGrayImage(level, style);
            }
            catch (Exception ex)
            {
                LogUtils.Error($"GetGrayImage({level},{style})", " Exception: " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 获取非灰度图
        /// </summary>
        /// <param name="level"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public BitmapImage GetLightImage(int level, int style)
        {
            try
            {
                foreach (var item in _mapConsumeLevelBadge)
                {
                    // Same first-match rule as GetGrayImage: a matching entry with no light image
                    // yields null, not the built-in fallback.
                    if (item.IsMatchResource(level, style))
                    {
                        return item.lightImage;
                    }
                }

                return GetDefaultLightImage(level, style);
            }
            catch (Exception ex)
            {
                LogUtils.Error($"GetLightImage({level},{style})", " Exception: " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Clamps to the ranges the built-in images cover, level 0 to 99 and style 0 or 1. For
        /// example, level 150 with style 5 becomes level 99 with style 1, and level -3 becomes 0.
        /// </summary>
        private void FixDefaultLevelStyle(ref int level, ref int style)
        {
            if (level<0)
            {
                level = 0;
            }
            if (level > 99)
            {
                level = 99;
            }

            if (style < 0)
            {
                style = 0;
            }
            if (style > 1)
            {
                style = 1;
            }
        }

        /// <summary>
        /// 获取兜底的灰度资源
        /// </summary>
        /// <param name="level"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        private BitmapImage GetDefaultGrayImage(int level, int style)
        {
            try
            {
                // Clamping happens before both the cache search and the load. Because the
                // parameters are passed by ref, the exception log below shows the clamped values.
                FixDefaultLevelStyle(ref level, ref style);
                foreach (var item in _baseConsumeLevelBadge)
                {
                    // A cached entry spans a whole bracket. After level 42 loads the 40 to 44
                    // entry, level 43 is served from the cache without loading again.
                    if (item.IsMatchResource(level, style))
                    {
                        return item.grayImage;
                    }
                }
                //获取兜底的徽章资源
                var newItem=LoadBaseLevelBadgeResource(level, style);

                // A null result means no built-in image fits, so nothing is cached and the method
                // returns null.
                if (newItem!=null)
                {
                    _baseConsumeLevelBadge.Add(newItem);
                    return newItem.grayImage;
                }


            }
            catch (Exception ex)
            {
                LogUtils.Error($"GetDefaultGrayImage({level},{style})", "Exception: " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 获取兜底的亮资源
        /// </summary>
        /// <param name="level"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        private BitmapImage GetDefaultLightImage(int level, int style)
        {
            try
            {
                FixDefaultLevelStyle(ref level, ref style);
                foreach (var item in _baseConsumeLevelBadge)
                {
                    if (item.IsMatchResource(level, style))
                    {
                        return item.lightImage;
                    }
                }

                //获取兜底的徽章资源
                var newItem = LoadBaseLevelBadgeResource(level, style);

                if (newItem != null)
                {
                    _baseConsumeLevelBadge.Add(newItem);
                    return newItem.lightImage;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error($"GetDefaultLightImage({level},{style})", "Exception: " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 加载软件内置基础等级图标
        /// </summary>
        /// <param name="level"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        private ConsumeLevelBadgeBase LoadBaseLevelBadgeResource(int level, int style)
        {
            try
            {
                ConsumeLevelBadgeBase badgeBase=new ConsumeLevelBadgeBase();
                // Every style of 1 or more maps to one entry covering levels 0 to 99 with the
                // s1/99 images. After clamping, style 1 therefore always loads the same pair.
                if (style >= 1)
                {
                    badgeBase.iStyle = 1;
                    badgeBase.iMinLevel = 0;
                    badgeBase.iMaxLevel =99;
                    badgeBase.lightImage = new BitmapImage(new Uri("pack://application:,,,/BelvaTra;component/Resources/levelBgdge/s1/99/light.png"));
                    badgeBase.grayImage = new BitmapImage(new Uri("pack://application:,,,/BelvaTra;component/Resources/levelBgdge/s1/99/gray.png"));
                    return badgeBase;
                }
                else if (style == 0)
                {
                    // Level 0 gets its own entry and images. The bracket loop below starts at
                    // index 1, so it would otherwise give level 0 the range 1 to 9.
                    if (level == 0)
                    {
                        badgeBase.iStyle = 0;
                        badgeBase.iMinLevel = 0;
                        badgeBase.iMaxLevel = 0;
                        badgeBase.lightImage = new BitmapImage(new Uri("pack://application:,,,/BelvaTra;component/Resources/levelBgdge/s0/0/light.png"));
                        badgeBase.grayImage = new BitmapImage(new Uri("pack://application:,,,/BelvaTra;component/Resources/levelBgdge/s0/0/gray.png"));
                        return badgeBase;
                    }
                    else
                    {
                        // Walks the bounds upward and takes the first bound not below the level.
                        // Level 42 skips 9 through 39 and stops at 44, giving the range 40 to 44
                        // with images from the s0/44 folder. A level above 99 finds no bound and
                        // the method returns null.
                        for (int i=1;i<_defaultLevelBadge.Length;i++)
                        {
                            int result= _defaultLevelBadge[i];
                            if (level<=result)
                            {
                                badgeBase.iStyle = 0;
                                badgeBase.iMinLevel = _defaultLevelBadge[i-1]+1;
                                badgeBase.iMaxLevel = _defaultLevelBadge[i];
                                badgeBase.lightImage = new BitmapImage(new Uri($"pack://application:,,,/BelvaTra;component/Resources/levelBgdge/s0/{badgeBase.iMaxLevel}/light.png"));
                                badgeBase.grayImage = new BitmapImage(new Uri($"pack://application:,,,/BelvaTra;component/Resources/levelBgdge/s0/{badgeBase.iMaxLevel}/gray.png"));
                                return badgeBase;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Error($"LoadBaseLevelBadgeResource({level},{style})", "RefreshResuource Exception: " + ex.Message);
            }

            // A failure while building the bitmaps, or a style below 0, leaves the method
            // returning null.
            return null;
        }
    }
}
