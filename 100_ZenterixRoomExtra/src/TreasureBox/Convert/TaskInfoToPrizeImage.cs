/*
 * Picks the image for a treasure-box task from two bound values, a task state and a prize id. The
 * complete-but-unawarded and initial states map to fixed box images. Any other state maps ids 8, 9
 * and -1 to bundled images and hands all other ids to PropertyImpl.GetPropertyImageById. Bundled
 * images load once and stay in a static dictionary keyed by pack URI, shared by every converter
 * instance until ResetImage clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using Zenterix.Converter.Interface;

namespace Zenterix.RoomExtra.TreasureBox.Convert
{
    public class TaskInfoToPrizeImage : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Static, so the cache outlives any single binding; entries are removed only by
        /// ResetImage.
        /// </summary>
        private static Dictionary<string, BitmapImage> PrizeImageDic = new Dictionary<string, BitmapImage>();

        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue || value.Length != 2)
                {
                    return null;
                }
                // value[0] must be a boxed TreasureTaskState or the cast throws and the catch
                // returns null. The id goes through Convert.ToInt32, so any convertible number or
                // numeric string works.
                var state = (TreasureBoxItemInfo.TreasureTaskState)value[0];
                var id = System.Convert.ToInt32(value[1]);
                string uri = "";
                if (state == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
                {
                    uri = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TreasureBox/open.png";
                }
                else if (state == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_INIT)
                {
                    uri = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TreasureBox/notopen.png";
                }

                else
                {

                    if (id == 8)
                    {
                        uri = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TreasureBox/silverpea.png";
                    }
                    else if (id == 9)
                    {
                        uri = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TreasureBox/goldpea.png";
                    }
                    else if (id == -1)
                    {
                        uri = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TreasureBox/badluck.png";
                    }
                    else
                    {
                        // Images from PropertyImpl are returned as given and are not stored in
                        // PrizeImageDic.
                        return PropertyImpl.GetPropertyImageById(id);
                    }
                }
                if (uri == null || uri.Length == 0)
                {
                    return null;
                }
                if (PrizeImageDic.ContainsKey(uri))
                {
                    return PrizeImageDic[uri];
                }
                BitmapImage lAImage = new BitmapImage();
                lAImage.BeginInit();
                // OnLoad reads the whole image during EndInit, so the cached BitmapImage does not
                // hold on to the resource stream afterwards.
                lAImage.CacheOption = BitmapCacheOption.OnLoad;
                lAImage.UriSource = new System.Uri(uri);
                lAImage.EndInit();
                PrizeImageDic[uri] = lAImage;

                return PrizeImageDic[uri];
            }
            catch (Exception) { }
            return null;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        public static void ResetImage()
        {
            try
            {
                if (PrizeImageDic != null)
                {
                    PrizeImageDic.Clear();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
