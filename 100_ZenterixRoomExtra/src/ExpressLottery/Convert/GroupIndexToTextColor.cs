/*
 * Maps a skin number (converter parameter) and an index (binding value) to a SolidColorBrush from
 * a static table of 14 skins with 2 brushes each. The table is filled on the first Convert call of
 * any instance and then shared by all instances. Out-of-range, null or unparsable input falls back
 * to a white brush.
 */
using System.Collections.Generic;
using System.Windows.Data;
using System;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    public class GroupIndexToTextColor : IValueConverter
    {
        /// <summary>
        /// Outer key is the skin number 0 to 13, inner key the index 0 or 1; being static, one set
        /// of brush objects serves every binding that uses this converter.
        /// </summary>
        private static Dictionary<int, Dictionary<int, SolidColorBrush>> _indexColor = new Dictionary<int, Dictionary<int, SolidColorBrush>>();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A new white fallback brush is created on every call, whether or not it is returned.
            SolidColorBrush s1 = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            try
            {
                // After the single fill pass the table holds 14 entries, so this branch is skipped
                // and the Add calls below never meet duplicate keys.
                if (_indexColor.Count == 0)//初始化，只需要进来初始化一次且只初始化一次
                {
                    BrushConverter bc = new BrushConverter();
                    //皮肤0 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX0 = new Dictionary<int, SolidColorBrush>();
                    indexX0.Add(0, new SolidColorBrush(Color.FromRgb(222, 252, 252)));
                    indexX0.Add(1, new SolidColorBrush(Color.FromRgb(255, 246, 224)));
                    // Skin keys must stay contiguous from 0, because the range check further down
                    // uses Count as the upper bound instead of testing for the key.
                    _indexColor.Add(0, indexX0);

                    //皮肤1 第0行1和2位的颜色
					Dictionary<int, SolidColorBrush> indexX1 = new Dictionary<int, SolidColorBrush>();
                    // Skins 1 to 4, 7, 8 and 11 to 13 use the same colour for both indexes; the
                    // others differ by index.
                    indexX1.Add(0, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    indexX1.Add(1, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    _indexColor.Add(1, indexX1);

                    //皮肤2 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX2 = new Dictionary<int, SolidColorBrush>();
                    indexX2.Add(0, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    indexX2.Add(1, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    _indexColor.Add(2, indexX2);

                    //皮肤3 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX3 = new Dictionary<int, SolidColorBrush>();
                    indexX3.Add(0, new SolidColorBrush(Color.FromRgb(255, 201, 46)));
                    indexX3.Add(1, new SolidColorBrush(Color.FromRgb(255, 201, 46)));
                    _indexColor.Add(3, indexX3);

                    //皮肤4 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX4 = new Dictionary<int, SolidColorBrush>();
                    indexX4.Add(0, new SolidColorBrush(Color.FromRgb(127, 71, 0)));
                    indexX4.Add(1, new SolidColorBrush(Color.FromRgb(127, 71, 0)));
                    _indexColor.Add(4, indexX4);

                    //皮肤5 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX5 = new Dictionary<int, SolidColorBrush>();
                    indexX5.Add(0, new SolidColorBrush(Color.FromRgb(0, 157, 150)));
                    indexX5.Add(1, new SolidColorBrush(Color.FromRgb(245, 166, 35)));
                    _indexColor.Add(5, indexX5);

                    //皮肤6 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX6 = new Dictionary<int, SolidColorBrush>();
                    indexX6.Add(0, new SolidColorBrush(Color.FromRgb(29, 139, 146)));
                    indexX6.Add(1, new SolidColorBrush(Color.FromRgb(197, 99, 0)));
                    _indexColor.Add(6, indexX6);

                    //皮肤7 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX7 = new Dictionary<int, SolidColorBrush>();
                    indexX7.Add(0, new SolidColorBrush(Color.FromRgb(200, 151, 170)));
                    indexX7.Add(1, new SolidColorBrush(Color.FromRgb(200, 151, 170)));
                    _indexColor.Add(7, indexX7);

                    //皮肤8 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX8 = new Dictionary<int, SolidColorBrush>();
                    indexX8.Add(0, new SolidColorBrush(Color.FromRgb(200, 151, 170)));
                    indexX8.Add(1, new SolidColorBrush(Color.FromRgb(200, 151, 170)));
                    _indexColor.Add(8, indexX8);

                    //皮肤9 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX9 = new Dictionary<int, SolidColorBrush>();
                    indexX9.Add(0, new SolidColorBrush(Color.FromRgb(137, 188, 186)));
                    indexX9.Add(1, new SolidColorBrush(Color.FromRgb(177, 164, 121)));
                    _indexColor.Add(9, indexX9);

                    //皮肤10 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX10 = new Dictionary<int, SolidColorBrush>();
                    indexX10.Add(0, new SolidColorBrush(Color.FromRgb(73, 165, 162)));
                    indexX10.Add(1, new SolidColorBrush(Color.FromRgb(255, 171, 0)));
                    _indexColor.Add(10, indexX10);

                    //皮肤11 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX11 = new Dictionary<int, SolidColorBrush>();
                    indexX11.Add(0, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    indexX11.Add(1, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    _indexColor.Add(11, indexX11);

                    //皮肤12 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX12 = new Dictionary<int, SolidColorBrush>();
                    indexX12.Add(0, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    indexX12.Add(1, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    _indexColor.Add(12, indexX12);

                    //皮肤13 第0行1和2位的颜色
                    Dictionary<int, SolidColorBrush> indexX13 = new Dictionary<int, SolidColorBrush>();
                    indexX13.Add(0, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    indexX13.Add(1, new SolidColorBrush(Color.FromRgb(243, 194, 108)));
                    // Adding a skin 14 after this line would widen the accepted parameter range
                    // with no other change, since the check relies on Count.
                    _indexColor.Add(13, indexX13);

                }

                int iGroup = 0;
                if (parameter != null)
                {
                    // Parsed from its string form; text that is not a number throws and ends in
                    // the white fallback.
                    iGroup = System.Convert.ToInt32(parameter.ToString());
                }

                //下标
                int iIndex = System.Convert.ToInt32(value.ToString());
                // Example: parameter "5" and value 1 return RGB(245, 166, 35); parameter "14"
                // fails 14 < Count (14) and falls through to white.
                if (iGroup >= 0 && iGroup < _indexColor.Count && iIndex >= 0 && iIndex < _indexColor[iGroup].Count)
                {
                    // Returns the shared cached brush, not a copy, so every binding with the same
                    // skin and index gets the same object.
                    return _indexColor[iGroup][iIndex];
                }
                return s1;
            }
            catch (Exception)
            {
            }

            // Reached when parsing throws, for example on a null value or non-numeric text.
            return s1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
