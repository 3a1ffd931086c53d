/*
 * Turns a bound value into a cached title image for display. An empty string, or a value that is
 * not the path of an existing file, gets the packaged default image. An existing file path is
 * loaded once and then returned from a static dictionary keyed by the string. The static
 * constructor fills the default entry ahead of time, so most calls only do a lookup, and any
 * exception makes Convert return null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.AnchorFrame.Convert
{
    /// <summary>
    /// 装换显示成公会认证头衔
    /// </summary>
    class GuildVipLogoToImage : IValueConverter
    {
        #region 图片缓存
        /// <summary>
        /// 已加载的头衔图片
        /// </summary>
        private static Dictionary<string, BitmapImage> DiamondFansBmp = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// Runs once before the class is first used. If building the default image fails, the
        /// failure is swallowed and Convert tries again to add it when it is needed.
        /// </summary>
        static GuildVipLogoToImage()
        {
            try
            {
                // The pack URI is also the dictionary key, and it is the same string that Convert
                // uses as sDefaultQualification, so both places share one entry.
                string expStr = string.Format("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/guildVip.png");

                if (!DiamondFansBmp.ContainsKey(expStr))
                {
                    DiamondFansBmp.Add(expStr, new BitmapImage(new Uri(expStr)));
                }
            } catch (Exception) { }
        }
        #endregion ~图片缓存


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                //默认头衔
                string sDefaultQualification = string.Format("pack://application:,,,/Zenterix.WatchContainer;Component/Resources/guildVip.png"); ;
                if (value != null)
                {
                    string strExpresion = value.ToString();
                    if (strExpresion == null || strExpresion.Length == 0)
                    {
                        if (!DiamondFansBmp.ContainsKey(sDefaultQualification))
                        {
                            DiamondFansBmp.Add(sDefaultQualification, new BitmapImage(new Uri(sDefaultQualification)));
                        }
                        return DiamondFansBmp[sDefaultQualification];
                    }
                    // On a cache hit the same BitmapImage object is returned, so two rows bound to
                    // the same path share one image.
                    if (DiamondFansBmp.ContainsKey(strExpresion))
                    {
                        return DiamondFansBmp[strExpresion];
                    }
                    else
                    {
                        // Only an existing local file is loaded. Any other string falls through to
                        // the default image at the end of the method.
                        if (File.Exists(strExpresion))
                        {
                            //从本地文件创建图片并缓存
                            BitmapImage targetBitmapImage = new BitmapImage()
                                {
                                    CacheOption = BitmapCacheOption.OnLoad
                                };

                            // CacheOption is set to OnLoad before EndInit, so the file is read
                            // completely at initialization and is not kept open afterwards.
                            targetBitmapImage.BeginInit();
                            targetBitmapImage.UriSource = new Uri(strExpresion);
                            targetBitmapImage.EndInit();
                            DiamondFansBmp[strExpresion] = targetBitmapImage;
                            return DiamondFansBmp[strExpresion];
                        }
                    }
                }
                if (!DiamondFansBmp.ContainsKey(sDefaultQualification))
                {
                    DiamondFansBmp.Add(sDefaultQualification, new BitmapImage(new Uri(sDefaultQualification)));
                }
                return DiamondFansBmp[sDefaultQualification];
            }
            catch (Exception)
            { }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding only goes one way, so converting back always gives null.
            return null;
        }
    }
}
