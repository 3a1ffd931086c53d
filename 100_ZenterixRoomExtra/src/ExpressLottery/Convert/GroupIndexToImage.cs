/*
 * Turns a binding value (an image index) plus a converter parameter (a group number) into a
 * BitmapImage for the express lottery UI. Each group has a pack URI pattern in kWillFormat and an
 * image count in SubGroupCount. The first request for any index of a group builds all images of
 * that group and stores them in a per-instance cache, so later lookups return the same objects.
 * Out-of-range, null or unparsable input yields null instead of an exception.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    public class GroupIndexToImage : IValueConverter
    {

        /// <summary>
        /// Bounds both the group check in Convert and the cache array length, so it must equal the
        /// entry counts of SubGroupCount and kWillFormat (18 each).
        /// </summary>
        static int kGroupCount = 18;
        /// <summary>
        /// Number of images per group; an index is valid only below it. For example, group 4
        /// accepts indexes 0 and 1, which load closeBtn/0/normal.png and closeBtn/1/normal.png.
        /// </summary>
        private static int[] SubGroupCount = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
        /// <summary>
        /// The array position is the group number, and {0} is filled with the image index.
        /// </summary>
        static string[] kWillFormat = {
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/bk/{0}.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/expressBox/{0}.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/giftBox/{0}.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/title/{0}.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/closeBtn/{0}/normal.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/closeBtn/{0}/hover.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/closeBtn/{0}/down.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/leftSendBtn/{0}/normal.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/leftSendBtn/{0}/hover.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/leftSendBtn/{0}/down.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/rightSendBtn/{0}/normal.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/rightSendBtn/{0}/hover.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/rightSendBtn/{0}/down.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/tipsBox/{0}.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/defaultHead/{0}.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/lookforBtn/{0}/normal.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/lookforBtn/{0}/normal.png",
                                          "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/ExpressLottery/lookforBtn/{0}/normal.png",
                                      };
        /// <summary>
        /// The cache is an instance field, not static, so each converter instance loads its own
        /// copies; a slot stays null until its group is first requested.
        /// </summary>
        private Dictionary<int, BitmapImage>[] _indexImage = new Dictionary<int, BitmapImage>[kGroupCount];

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int iGroup = 0;
                if (parameter != null)
                {
                    // The parameter is parsed from its string form, so a XAML ConverterParameter
                    // such as "3" works; non-numeric text throws, is caught, and the result is
                    // null.
                    iGroup = System.Convert.ToInt32(parameter.ToString());
                }

                // A null value throws here on ToString, and the catch turns that into a null
                // result.
                int iIndex = System.Convert.ToInt32(value.ToString());//下标
                if (iGroup >= 0 && iGroup < kGroupCount && iIndex >= 0 && iIndex < SubGroupCount[iGroup])
                {
                    // A group is loaded all at once, not image by image, so any cached group holds
                    // every index below its SubGroupCount.
                    if (_indexImage[iGroup] == null || _indexImage[iGroup].Count == 0)
                    {
                        var image = new Dictionary<int, BitmapImage>();
                        for (var i = 0; i < SubGroupCount[iGroup]; i++)
                        {
                            string willUri = string.Format(kWillFormat[iGroup], i);
                            image.Add(i, new BitmapImage(new Uri(willUri)));

                        }

                        // The slot is assigned only after every image of the group is built, so a
                        // failure part way leaves it unset and the next call retries the whole
                        // group.
                        _indexImage[iGroup] = image;
                    }

                    // Example: parameter "4" and value 1 pass the range check and return the
                    // cached closeBtn/1/normal.png image.
                    return _indexImage[iGroup][iIndex];
                }

                return null;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// One-way only; converting back always yields null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object iGroup, CultureInfo culture)
        {
            return null;
        }
    }
}
