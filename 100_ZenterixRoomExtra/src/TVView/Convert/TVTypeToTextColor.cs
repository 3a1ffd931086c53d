/*
 * Maps a TV type index 0..8 to a text brush from a nine-entry table built once in the static
 * constructor. Every conversion with the same index returns the same shared brush object. Null and
 * out-of-range values return null, and a non-numeric value throws inside Convert and also ends as
 * null.
 */
using System;
using ZENTERIX;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace Zenterix.RoomExtra.TVView.Convert
{
    /// <summary>
    /// 通过TV类型转换成TV风格对应的下面文字颜色
    /// </summary>
    class TVTypeToTextColor : IValueConverter
    {
        /// <summary>
        /// Entries are read by position, so reordering them changes which type gets which colour.
        /// </summary>
        private static SolidColorBrush[] brushs;

        /// <summary>
        /// If building the table threw, the catch leaves brushs null; every later lookup then
        /// throws, and Convert returns null.
        /// </summary>
        static TVTypeToTextColor()
        {
            try
            {
                brushs = new SolidColorBrush[] {
                    //白
                    new SolidColorBrush(Color.FromArgb(255,0x4b,0x4b,0x4b)),
                    //绿
                    new SolidColorBrush(Color.FromArgb(255,0x9f,0xde,0x33)),
                    //青
                    new SolidColorBrush(Color.FromArgb(255,0x33,0xde,0x65)),
                    //蓝
                    new SolidColorBrush(Color.FromArgb(255,0x50,0xdb,0xdb)),
                    //长蓝
                    new SolidColorBrush(Color.FromArgb(255,0x1a,0xbb,0xff)),
                    //粉
                    new SolidColorBrush(Color.FromArgb(255,0xff,0x76,0xb6)),
                    //红
                    new SolidColorBrush(Color.FromArgb(255,0xff,0x51,0x51)),
                    //橙
                    new SolidColorBrush(Color.FromArgb(255,0xff,0x83,0x00)),
                    //黄
                    new SolidColorBrush(Color.FromArgb(255,0xff,0xde,0x00)),
                };
            }
            catch (System.Exception)
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    int index = System.Convert.ToInt32(value);
                    // The bounds match the table's nine entries, keeping brushs[index] in range.
                    if (index < 0 || index > 8)
                    {
                        return null;
                    }
                    return brushs[index];
                }
            }
            catch
            {
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
