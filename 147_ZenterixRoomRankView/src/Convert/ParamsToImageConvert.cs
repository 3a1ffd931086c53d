/*
 * Turns a path or URI string into a BitmapImage for image bindings. An application pack URI is
 * loaded once into a static dictionary, and that same object is returned on every later call. Any
 * other URI gets a new bitmap, decoded at an optional size read from the parameter and fully read
 * during EndInit. A null or empty value, or any exception, returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using System.Windows.Media.Imaging;
using Zenterix.RoomRankView.ViewModel.JiaoYou;

namespace Zenterix.RoomRankView.Convert
{
    public class ParamsToImageConvert : IValueConverter
    {
        /**
         * 配置图片解码信息
         * parameter 格式： 像素宽度0-像素高度0
         * **/
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                string path = value.ToString();
                int baseSize = 0;
                int decodeSize = 0;
                // The parameter "40-30" gives decodeSize 40 as the width and baseSize 30 as the
                // height. A part that fails to parse stays 0, and that dimension is left unset. A
                // parameter with no "-" makes IndexOf return -1, Substring throws, and the method
                // returns null.
                if (parameter != null)
                {
                    string strSize = parameter.ToString();
                    int index = strSize.IndexOf("-");
                    int.TryParse(strSize.Substring(0, index), out decodeSize);
                    int.TryParse(strSize.Substring(index + 1), out baseSize);
                }
                if (path.Length > 0)
                {
                    if (path.Contains("pack://application"))
                    {
                        // Pack URIs are keyed by the path alone and never use the decode size.
                        if (!DictImage.ContainsKey(path))
                        {
                            DictImage.Add(path,
                                new BitmapImage(new Uri(path)));
                        }
                        return DictImage[path];
                    }
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    if (decodeSize != 0)
                    {
                        bitmap.DecodePixelWidth = decodeSize;
                    }
                    if (baseSize != 0)
                    {
                        bitmap.DecodePixelHeight = baseSize;
                    }
                    // OnLoad reads the whole image during EndInit, so the source is not held open
                    // afterwards.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.UriSource = new Uri(path);
                    bitmap.EndInit();
                    return bitmap;
                }
            }
            catch
            {

            }
            return null;
        }

        private static Dictionary<string, BitmapImage> DictImage = new Dictionary<string, BitmapImage>();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
