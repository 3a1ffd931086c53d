/*
 * Maps a word-cloud return code bound from the view to a Chinese tip string. "1" gives the hint
 * that the stream must have been live for more than ten minutes, and "2" gives the hint that there
 * are too few bullet comments. Null, any other value, or an exception gives the no-word-cloud
 * message.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class WordCloudRetToTips : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return (object)"没有可用的弹幕词云";
                }
                if (value.ToString() == "1")
                {
                    return (object)"需开播10分钟以上才能生成词云哦~";
                }
                else if (value.ToString() == "2")
                {
                    return (object)"您的弹幕数量过少，快去鼓励粉丝多发一些弹幕吧~";
                }
                return (object)"没有可用的弹幕词云";
            }
            catch
            {
                return (object)"没有可用的弹幕词云";
            }
        }

        /// <summary>
        /// Binding back is not supported and always yields null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (object)null;
        }
    }
}
