/*
 * Holds the data models for the banner items (noble entry, guard entry, noble effect, treasure
 * results and properties, general text) with their default values. It also holds small colour and
 * text definition classes, and HorseRaceResMgr. HorseRaceResMgr is a lazily created singleton that
 * loads frame image sequences from pack resources and caches them. Noble-entry frames are cached
 * per key in dictionaries that are cleared when they grow past two entries. Guard-entry frames are
 * loaded once into lists and reused. Load failures are logged and return null, and the layouts
 * treat null as "no frames".
 */
using ZENTERIX;
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp;
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model
{
    public class NobleEnterModel
    {
        public long lDiyPetId { get; set; }

        public int DataType { get; set; } = 4;
        public string UserNick { get; set; } = "";

        public SolidColorBrush UserNickFore { get; set; } = Brushes.Black;

        public string MountText { get; set; } = "";

        public SolidColorBrush MountTextFore { get; set; } = Brushes.Black;

        public NobleLevelInfo tNobleLevel { get; set; } = new NobleLevelInfo();
    }

    public class GuardEnterModel
    {
        public int DataType { get; set; } = 5;
        public string UserNick { get; set; } = "";

        public SolidColorBrush UserNickFore { get; set; } = Brushes.Black;

        public string GuardText { get; set; } = "守护 进入直播间！";

        public SolidColorBrush GuardTextFore { get; set; } = Brushes.White;

        /// <summary>
        /// GuardEnterLayout only builds an item for level 12 or higher, so this default of 0 must
        /// be overwritten or the item is rejected.
        /// </summary>
        public int GuardLevel { get; set; } = 0;
    }

    public class NobleEffectModel
    {
        public int NobleLevel { get; set; }

        public string UserNick { get; set; } = "";

        public string NobleText { get; set; } = "";

        public SolidColorBrush TextStroke { get; set; } = Brushes.Black;

        public int NobleAttachType { get; set; }

    }

    public class TreasureResultModel
    {
        public bool bMoreThanOneAwardUsers { get; set; }

        public string sStarterNick { get; set; } = "";

        public string sTreasureName { get; set; } = "";

        public string sUserNick { get; set; } = "";

        public string sPrizeName { get; set; } = "";

    }

    public class TreasurePropertyModel
    {

        public long lPid { get; set; }

        public long lTid { get; set; }

        public long lSid { get; set; }

        public string sUserNick { get; set; } = "";

        public string sPresenterNick { get; set; } = "";
    }

    public class GeneralTextHorseRaceModel
    {
        /// <summary>
        /// Each NewsTickerItem becomes one TextBlock in GeneralTextLayout, and items with empty
        /// sContent are skipped.
        /// </summary>
        public List<NewsTickerItem> itemList { get; set; } = new List<NewsTickerItem>();

        public int ShowWidth { get; set; }
    }


    public class HorseRaceResMgr
    {

        /// <summary>
        /// The single instance is created on first access to Instance, using Lazy's default
        /// thread-safe initialisation.
        /// </summary>
        private static readonly Lazy<HorseRaceResMgr> lazy = new Lazy<HorseRaceResMgr>(() => new HorseRaceResMgr());
        public static HorseRaceResMgr Instance { get { return lazy.Value; } }


        /// <summary>
        /// Keyed by noble level, or -1 for the god variant. Because of the clearing rule below it
        /// never holds more than three entries.
        /// </summary>
        private Dictionary<int, List<System.Windows.Media.Imaging.BitmapImage>> vNobleEnterLogoImages;

        /// <summary>
        /// Only levels 4 to 6 pass, and the god flag changes the cache key and folder but still
        /// needs a level in that range. Level 4 loads 7 frames (0 to 6) and levels 5 and 6 load 12.
        /// A cached entry is returned without touching the files.
        /// </summary>
        public List<System.Windows.Media.Imaging.BitmapImage> GetNobleEnterLogoImageFrames(int nobleLevel, bool bIsGod)
        {
            try
            {
                if (nobleLevel <= 3 || nobleLevel > 6)
                {
                    return null;
                }
                int KeyId = nobleLevel;
                if (bIsGod)
                {
                    KeyId = -1;
                }
                if (vNobleEnterLogoImages != null && vNobleEnterLogoImages.ContainsKey(KeyId))
                {
                    return vNobleEnterLogoImages[KeyId];
                }
                string sFilePath = GetNobleEnterPathByNobleLevel(nobleLevel, bIsGod);
                if (string.IsNullOrEmpty(sFilePath))
                {
                    return null;
                }
                if (vNobleEnterLogoImages == null)
                {
                    vNobleEnterLogoImages = new Dictionary<int, List<System.Windows.Media.Imaging.BitmapImage>>();
                }
                List<System.Windows.Media.Imaging.BitmapImage> vImages = new List<System.Windows.Media.Imaging.BitmapImage>();
                int FrameLenCount = 12;
                if (nobleLevel == 4)
                {
                    FrameLenCount = 7;
                }
                for (int i = 0; i < FrameLenCount; i++)
                {
                    // For level 5 without the god flag this reads logo/0.png to logo/11.png in the
                    // level-5 folder.
                    string sImagePath = string.Format("{0}/logo/{1}.png", sFilePath, i);
                    System.Windows.Media.Imaging.BitmapImage imageSource = new System.Windows.Media.Imaging.BitmapImage();
                    imageSource.BeginInit();
                    // OnLoad makes the image decode fully at EndInit and keep the pixels in
                    // memory, so the frames can be reused later without reading the resource
                    // again.
                    imageSource.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad; //关键在此  
                    imageSource.UriSource = new Uri(sImagePath);
                    imageSource.EndInit();
                    vImages.Add(imageSource);
                }
                // Eviction trace: with three keys cached, a fourth load clears all three and
                // leaves only the new entry. With two cached, the new one is added and makes
                // three.
                if (vNobleEnterLogoImages.Count > 2)
                {
                    vNobleEnterLogoImages.Clear();
                }
                // Dictionary.Add throws on a duplicate key, so the key is checked before adding.
                if (!vNobleEnterLogoImages.ContainsKey(KeyId))
                {
                    vNobleEnterLogoImages.Add(KeyId, vImages);
                }
                return vImages;

            }
            catch (System.Exception es)
            {
                Logging.Impl.Error(es.ToString());
            }
            return null;
        }

        private Dictionary<int, List<System.Windows.Media.Imaging.BitmapImage>> vNobleEnterBkImages;

        /// <summary>
        /// Unlike the logo lookup there is no level range check here. The path helper accepts
        /// levels 0 to 6 or the god flag, and every accepted level loads 12 banner frames (0 to
        /// 11). Caching and eviction work the same way as for the logo frames.
        /// </summary>
        public List<System.Windows.Media.Imaging.BitmapImage> GetNobleEnterBkImageFrames(int nobleLevel, bool bIsGod)
        {
            try
            {
                int KeyId = nobleLevel;
                if (bIsGod)
                {
                    KeyId = -1;
                }
                if (vNobleEnterBkImages != null && vNobleEnterBkImages.ContainsKey(KeyId))
                {
                    return vNobleEnterBkImages[KeyId];
                }
                string sFilePath = GetNobleEnterPathByNobleLevel(nobleLevel, bIsGod);
                if (string.IsNullOrEmpty(sFilePath))
                {
                    return null;
                }
                if (vNobleEnterBkImages == null)
                {
                    vNobleEnterBkImages = new Dictionary<int, List<System.Windows.Media.Imaging.BitmapImage>>();
                }
                List<System.Windows.Media.Imaging.BitmapImage> vImages = new List<System.Windows.Media.Imaging.BitmapImage>();
                for (int i = 0; i < 12; i++)
                {
                    string sImagePath = string.Format("{0}/banner/{1}.png", sFilePath, i);
                    System.Windows.Media.Imaging.BitmapImage imageSource = new System.Windows.Media.Imaging.BitmapImage();
                    imageSource.BeginInit();
                    imageSource.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad; //关键在此  
                    imageSource.UriSource = new Uri(sImagePath);
                    imageSource.EndInit();
                    vImages.Add(imageSource);
                }
                if (vNobleEnterBkImages.Count > 2)
                {
                    vNobleEnterBkImages.Clear();
                }
                if (!vNobleEnterBkImages.ContainsKey(KeyId))
                {
                    vNobleEnterBkImages.Add(KeyId, vImages);
                }
                return vImages;
            }
            catch (System.Exception es)
            {
                Logging.Impl.Error(es.ToString());
            }
            return null;
        }

        /// <summary>
        /// The god flag picks one fixed folder whatever the level. Otherwise levels 0 to 6 map to a
        /// folder named by the number, and any other level gives an empty string, which callers
        /// treat as "no frames".
        /// </summary>
        private string GetNobleEnterPathByNobleLevel(int nobleLevel, bool bIsGod)
        {
            try
            {
                if (bIsGod)
                {
                    return "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/HorseRaceLamp/NobleEnter/chaoshen";
                }
                if (nobleLevel < 0 || nobleLevel > 6)
                {
                    return "";
                }
                return "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/HorseRaceLamp/NobleEnter/" + nobleLevel;
            }
            catch { }
            return "";

        }

        /// <summary>
        /// Filled once with 10 logo frames (0.png to 9.png) and returned as the same list object on
        /// later calls.
        /// </summary>
        private List<System.Windows.Media.Imaging.BitmapImage> vGuardEnterLogoImages;

        public List<System.Windows.Media.Imaging.BitmapImage> GetGuardEnterLogoImageFrames()
        {
            try
            {
                // Only a non-empty list counts as cached, so an empty list leads to another load.
                if (vGuardEnterLogoImages != null && vGuardEnterLogoImages.Count > 0)
                {
                    return vGuardEnterLogoImages;
                }
                string sFilePath = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/HorseRaceLamp/GuardEnter/logo";
                if (vGuardEnterLogoImages == null)
                {
                    vGuardEnterLogoImages = new List<System.Windows.Media.Imaging.BitmapImage>();
                }

                for (int i = 0; i <= 9; i++)
                {
                    string sImagePath = string.Format("{0}/{1}.png", sFilePath, i);
                    System.Windows.Media.Imaging.BitmapImage imageSource = new System.Windows.Media.Imaging.BitmapImage();
                    imageSource.BeginInit();
                    imageSource.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad; //关键在此  
                    imageSource.UriSource = new Uri(sImagePath);
                    imageSource.EndInit();
                    vGuardEnterLogoImages.Add(imageSource);
                }
                return vGuardEnterLogoImages;

            }
            catch (System.Exception er)
            {
                Logging.Impl.Error(er.ToString());
            }
            return null;
        }

        private List<System.Windows.Media.Imaging.BitmapImage> vGuardEnterBkImages;

        /// <summary>
        /// Same pattern as the guard logo, with 14 background frames (0.png to 13.png) from the
        /// banner folder.
        /// </summary>
        public List<System.Windows.Media.Imaging.BitmapImage> GetGuardEnterBkImageFrames()
        {
            try
            {
                if (vGuardEnterBkImages != null && vGuardEnterBkImages.Count > 0)
                {
                    return vGuardEnterBkImages;
                }
                string sFilePath = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/HorseRaceLamp/GuardEnter/banner";
                if (vGuardEnterBkImages == null)
                {
                    vGuardEnterBkImages = new List<System.Windows.Media.Imaging.BitmapImage>();
                }
                for (int i = 0; i <= 13; i++)
                {
                    string sImagePath = string.Format("{0}/{1}.png", sFilePath, i);
                    System.Windows.Media.Imaging.BitmapImage imageSource = new System.Windows.Media.Imaging.BitmapImage();
                    imageSource.BeginInit();
                    imageSource.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad; //关键在此  
                    imageSource.UriSource = new Uri(sImagePath);
                    imageSource.EndInit();
                    vGuardEnterBkImages.Add(imageSource);
                }
                return vGuardEnterBkImages;
            }
            catch (System.Exception es)
            {
                Logging.Impl.Error(es.ToString());
            }
            return null;
        }

    }

    public class NobleDef
    {
        public string NobleText;
        public SolidColorBrush UserNickFore;
        public SolidColorBrush PNickFore;
        public SolidColorBrush TagFore;
    }

    public class GuardDef
    {
        public SolidColorBrush UserNickFore;
        public SolidColorBrush PNickFore;
        public SolidColorBrush DurationFore;
    }

    public class NobleEnterDef
    {
        public string MountText;
        public SolidColorBrush UserNickFore;
        public SolidColorBrush TagFore;
    }

    public class NobleEffectDef
    {
        public string NobleName;
        public SolidColorBrush StokeFore;
    }
}
