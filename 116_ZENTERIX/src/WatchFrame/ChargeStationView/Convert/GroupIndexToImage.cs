/*
 * Maps a bound number to a cached bitmap. The converter parameter picks one of 18 groups, each
 * with a pack-URI format under this assembly's Resources folder, and the bound value picks an
 * image number within that group. The first request for a group creates BitmapImages for all of
 * that group's numbers and stores them in the per-instance array, so later requests return the
 * same objects. Indices out of range, text that does not parse as an integer, or a failure while
 * creating images all yield null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.ChargeStationView.Convert
{
    /// <summary>
    /// 视图GroupIndex转化图片 关系
    /// </summary>
    public class GroupIndexToImage : IValueConverter
    {
        /// <summary>
        /// One dictionary slot per group, in the same order as kWillFormat; slots start null and
        /// are filled on first use, and the cache belongs to this converter instance.
        /// </summary>
        private Dictionary<int, BitmapImage>[] _indexImage = new Dictionary<int, BitmapImage>[18];//18个 分组背景
        private static int kGroupCount = 18;
        /// <summary>
        /// Number of images in each group; because every entry is 2, only bound values 0 and 1 can
        /// return an image.
        /// </summary>
        private static int[] SubGroupCount = new int[] { 2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2 };
        /// <summary>
        /// Each format's {0} receives the image number, so group 0 with value 1 becomes
        /// ".../Resources/bk/1.png"; the position in this array is the group index that the XAML
        /// parameter must use.
        /// </summary>
        private static string[] kWillFormat = new string[] {
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/bk/{0}.png",//背景
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/expressBox/{0}.png",//小视图背景
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/giftBox/{0}.png",//礼物试图背景
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/title/{0}.png",//标签试图
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/closeBtn/{0}/normal.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/closeBtn/{0}/hover.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/closeBtn/{0}/down.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/leftSendBtn/{0}/normal.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/leftSendBtn/{0}/hover.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/leftSendBtn/{0}/down.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/rightSendBtn/{0}/normal.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/rightSendBtn/{0}/hover.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/rightSendBtn/{0}/down.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/tipsBox/{0}.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/defaultHead/{0}.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/lookforBtn/{0}/normal.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/lookforBtn/{0}/normal.png",
            "pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/lookforBtn/{0}/normal.png",
        };
        /// <summary>
        /// 是否展示GroupIndex生成图片
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // With no parameter the converter uses group 0.
                int groupIndex = 0;
                if (parameter != null)
                {
                    groupIndex = System.Convert.ToInt32(parameter.ToString());
                }

                // A null value throws here, and the catch turns that into a null result.
                int will = System.Convert.ToInt32(value.ToString());
                // Example: parameter "3" with value "1" passes, because 3 < 18 and 1 < 2; value
                // "2" fails the check and returns null.
                if (groupIndex >= 0 && groupIndex < kGroupCount && will >= 0 && will < SubGroupCount[groupIndex])
                {
                    // The whole group is built at once; if creating any image throws partway
                    // through, the partial dictionary is dropped and the slot stays empty, so the
                    // next call tries the whole group again.
                    if (_indexImage[groupIndex] == null || _indexImage[groupIndex].Count == 0)
                    {
                        Dictionary<int, BitmapImage> dict = new Dictionary<int, BitmapImage>();
                        for (int i = 0; i < SubGroupCount[groupIndex]; i++)
                        {
                            string strUrl = string.Format(kWillFormat[groupIndex], i);
                            dict.Add(i, new BitmapImage(new Uri(strUrl)));
                        }

                        _indexImage[groupIndex] = dict;
                    }

                    // The returned object is the cached instance, so every binding to the same
                    // group and number shares one BitmapImage.
                    return _indexImage[groupIndex][will];

                }
            }
            catch (System.Exception ex)
            {
                
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
