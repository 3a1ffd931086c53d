/*
 * Holds the converters behind the treasure box item views. TaskInfoToPrizeImage and
 * UserLevelToBoxImage choose an image from the task state, prize type or user level.
 * TreasureBoxCountToString and TreasureBoxStateToVisibility produce the count text and pick which
 * styled element is visible. Prize images go out wrapped in AsyncTask, which loads them and raises
 * PropertyChanged on AsyncValue, so the view binds to that property rather than to an image
 * directly. Built-in pack images are cached in static dictionaries that live for the whole
 * process.
 */
using Zenterix.ExtraBoxs.Model;
using Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Convert
{
    /// <summary>
    /// 返回道具的图标
    /// 未获得是宝箱
    /// 不是是道具
    /// </summary>
    public class TaskInfoToPrizeImage : IMultiValueConverter
    {
        /// <summary>
        /// Expects exactly two values: a TreasureTaskState and a prize type. The state is tested
        /// first, so a completed task shows a box image whatever the type. Only other states fall
        /// through to the fixed images for types 8, 9 and -1, and any other type gets its URI from
        /// CommonDataModel. A value of the wrong kind makes the cast throw, and the converter
        /// returns null.
        /// </summary>
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue || value.Length != 2)
                {
                    return null;
                }
                else
                {
                    var taskState = (ViewModel.TreasureBoxItemInfo.TreasureTaskState)value[0];
                    var treasureType = System.Convert.ToInt32(value[1]);

                    //宝箱没领取
                    string imgUri = "";
                    if (taskState == ViewModel.TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
                    {
                        imgUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box1.png";
                    }
                    else if(taskState == ViewModel.TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE)
                    {
                        // The box image follows the user level held by the TreasureBoxViewModel
                        // singleton, not anything in the binding, so a level change alone does not
                        // make this binding convert again.
                        imgUri = GetBoxImageByLevel(TreasureBoxViewModel.Instance.iUserLevel);
                    }
                    else if (treasureType == 8)
                    {
                        imgUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/silverpea.png";
                    }
                    else if (treasureType == 9)
                    {
                        imgUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/goldpea.png";
                    }
                    else if (treasureType == -1)
                    {
                        imgUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/badluck.png";
                    }
                    else
                    {
                        //宝箱领取了 获取图片
                        imgUri = CommonDataModel.Instance.GetPropUriById(treasureType);
                    }

                    // A new AsyncTask is built on every conversion. Pack images come from its
                    // shared cache; other URIs are fetched again each time.
                    return new AsyncTask(imgUri);
                }
            }
            catch (Exception)
            {

            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public static void ResetImage()
        {

        }

        /// <summary>
        /// Levels map to images in bands: 1–5 box1, 6–11 box2, 12–17 box3, 18–23 box4, and 24 or
        /// more box5. Zero and negative levels keep the box5 default, so level 12 gives box3 and
        /// level 0 gives box5.
        /// </summary>
        private string GetBoxImageByLevel(int level)
        {
            String baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box5.png";
            try
            {
                if (level >= 1 && level <= 5)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box1.png";
                }
                else if (level >= 6 && level <= 11)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box2.png";
                }
                else if (level >= 12 && level <= 17)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box3.png";
                }
                else if (level >= 18 && level <= 23)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box4.png";
                }
                else if (level >= 24)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box5.png";
                }
            }
            catch
            {

            }

            return baoxiangUri;
        }
             
    }

    public class AsyncTask : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every AsyncTask and filled once per distinct pack URI. Entries are never
        /// removed.
        /// </summary>
        private static Dictionary<String, BitmapImage> PrizeImageDic = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// The load is started from the constructor. A pack URI has no await on its path, so
        /// AsyncValue is already set when the constructor returns and PropertyChanged has no
        /// subscriber yet. A remote URI completes later and relies on PropertyChanged to update the
        /// binding.
        /// </summary>
        public AsyncTask(string uri)
        {
            try
            {
                LoadImageAsync(uri, 0, true, true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The width of 0 and the two true flags are forwarded unchanged to ImageFunc for remote
        /// images; the pack branch ignores them.
        /// </summary>
        private async void LoadImageAsync(string uri, int w, bool bCache, bool bFile)
        {
            try
            {
                if(string.IsNullOrEmpty(uri))
                {
                    AsyncValue = null;
                }
                else if(uri.Contains(@"pack://application:"))
                {
                    if(PrizeImageDic.ContainsKey(uri))
                    {
                        AsyncValue = PrizeImageDic[uri];
                    }
                    else
                    {
                        var bitmap = new BitmapImage(new Uri(uri));
                        PrizeImageDic.Add(uri, bitmap);
                        AsyncValue = bitmap;
                    }
                }
                else
                {
                    // The tag, flags and the 6000 value are passed straight to
                    // ImageFunc.GetPCDNImageAsync. Any failure there ends in the catch, leaving
                    // AsyncValue null and raising no change.
                    AsyncValue = await ImageFunc.GetPCDNImageAsync("extraBoxs", uri, w, bCache, bFile, 6000);
                }

                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(nameof(AsyncValue)));
                }
            }
            catch
            {

            }


        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object AsyncValue { get; set; }
    }

    /// <summary>
    /// 返回道具的数量文本
    /// </summary>
    public class TreasureBoxCountToString : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Both values are converted before the type is checked, so a missing or
                // non-numeric count throws and gives an empty string even for type -1.
                var treasureType = System.Convert.ToInt32(value[0]);
                var treasureCount = System.Convert.ToInt32(value[1]);

                if (treasureType == -1)
                {
                    // Type -1 shows whatever ConverterParameter the view supplied in place of a
                    // count. Any other type shows the count, so type 5 with count 3 gives "x 3".
                    return parameter;
                }
                else
                {
                    return $"x {treasureCount}";
                }

            }
            catch (Exception)
            {
            } 
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 返回道具的稀有度
    /// 0表示普通 1表示稀有 2表示超稀有
    /// 都没有的都是宝箱
    /// </summary>
    public class TreasureBoxStateToVisibility : IMultiValueConverter
    {
        /// <summary>
        /// The same binding is used on several elements, and each one passes a different
        /// ConverterParameter number. Exactly the matching element turns visible. A missing or
        /// non-numeric parameter makes int.Parse throw, so the element stays collapsed.
        /// </summary>
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value[0] == DependencyProperty.UnsetValue || value[1] == DependencyProperty.UnsetValue)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    int taskState = System.Convert.ToInt32(value[0]);
                    uint properGrade = System.Convert.ToUInt32(value[1]);
                    int iParameter = int.Parse(parameter?.ToString() ?? string.Empty);

                    //宝箱未领取
                    if (taskState == 2)
                    {
                        return iParameter == 3 ? Visibility.Visible : Visibility.Collapsed;
                    }
                    else if (taskState == 1)
                    {
                        return iParameter == 1 ? Visibility.Visible : Visibility.Collapsed;
                    }
                    else
                    {
                        if (properGrade == 0)
                        {
                            //普通
                            return iParameter == 0 ? Visibility.Visible : Visibility.Collapsed;
                        }
                        else if (properGrade == 1)
                        {
                            //稀有
                            return iParameter == 2 ? Visibility.Visible : Visibility.Collapsed;
                        }
                        else
                        {
                            //超稀有 ==2
                            return iParameter == 2 ? Visibility.Visible : Visibility.Collapsed;
                        }
                    }



                }

            }
            catch (Exception)
            {

            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    public class UserLevelToBoxImage : IValueConverter
    {
        /// <summary>
        /// Instance gives code a single shared converter; XAML can still create its own instances,
        /// which share the static image cache anyway.
        /// </summary>
        private static readonly Lazy<UserLevelToBoxImage> Lazy = new Lazy<UserLevelToBoxImage>(() => new UserLevelToBoxImage());
        public static UserLevelToBoxImage Instance => Lazy.Value;

        private static Dictionary<string, BitmapImage> dictBoxImage = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                string baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box5.png";
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box5.png";
                }

                // Convert.ToInt32 turns null into 0, which keeps the box5 default. UnsetValue
                // cannot be converted and throws, so it reaches the fallback below.
                int level = System.Convert.ToInt32(value);
                if (level >= 1 && level <= 5)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box1.png";
                }
                else if (level >= 6 && level <= 11)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box2.png";
                }
                else if (level >= 12 && level <= 17)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box3.png";
                }
                else if (level >= 18 && level <= 23)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box4.png";
                }
                else if (level >= 24)
                {
                    baoxiangUri = "pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box5.png";
                }

                // Each of the five images is built once and then returned from the cache, so all
                // bindings share the same BitmapImage objects.
                if (!dictBoxImage.ContainsKey(baoxiangUri))
                {
                    BitmapImage bitmap = new BitmapImage(new Uri(baoxiangUri));
                    dictBoxImage.Add(baoxiangUri, bitmap);
                }

                return dictBoxImage[baoxiangUri];
            }
            catch (Exception)
            {

            }
            // The fallback builds a new, uncached box5 image each time an exception occurs.
            return new BitmapImage(new Uri("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TreasureBox/box5.png"));
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
