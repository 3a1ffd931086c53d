/*
 * Turns bound view-model values into brushes, images and display text for the live room UI,
 * through a set of WPF value converters. Each converter exposes a lazily created shared Instance.
 * Most keep their brushes or images in static fields, built either in the constructor or on the
 * first Convert call, so every instance hands out the same objects. Most Convert methods parse the
 * value's text and catch failures, returning a fixed fallback. The live-button image, live-button
 * text and mic-icon converters have no catch and let bad input throw. Only InverseBooleanConvert
 * returns Binding.DoNothing from ConvertBack; the others return null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Zenterix.JiaoYou.Module.Convert;
using System.Windows.Resources;
using System.Globalization;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Zenterix.JiaoYou.Module.WatchRoom;
using BelvaTra.Log;
using static BelvaTra.Log.Logging;

namespace Zenterix.JiaoYou.Module.Convert
{
    /// <summary>
    /// 性别边框颜色
    /// </summary>
    public class GenderBorderConvert : IValueConverter
    {
        private static readonly Lazy<GenderBorderConvert> lazy =
            new Lazy<GenderBorderConvert>(
                () => { return new GenderBorderConvert(); });

        public static GenderBorderConvert Instance => lazy.Value;

        private static SolidColorBrush FemaleBrush;
        private static SolidColorBrush MaleBrush;

        /// <summary>
        /// Each construction reassigns the static brushes, so every instance returns the brushes
        /// from the latest constructor run.
        /// </summary>
        public GenderBorderConvert()
        {
            try
            {
                FemaleBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 165, 240));
                MaleBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(150, 202, 255));
            }
            catch (Exception e)
            {

            }
        }


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // True selects FemaleBrush and false selects MaleBrush. A null or non-bool value
                // makes the cast throw, and the catch falls back to FemaleBrush.
                return (bool)value ? FemaleBrush : MaleBrush;
            }
            catch
            {
            }
            return FemaleBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 布尔反转
    /// </summary>
    public class InverseBooleanConvert : IValueConverter
    {
        private static readonly Lazy<InverseBooleanConvert> lazy =
            new Lazy<InverseBooleanConvert>(
                () => { return new InverseBooleanConvert(); });

        public static InverseBooleanConvert Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null or non-bool value makes the cast throw, and the result is then false.
                return !(bool)value;
            }
            catch
            {
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing tells the binding engine to leave the source unchanged, so a
            // two-way binding never writes the inverted value back.
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// 交友排麦位置背景
    /// </summary>
    public class JiaoYouSeatApplyItemBgConvert : IValueConverter
    {
        private static readonly Lazy<JiaoYouSeatApplyItemBgConvert> lazy =
            new Lazy<JiaoYouSeatApplyItemBgConvert>(
                () => { return new JiaoYouSeatApplyItemBgConvert(); });

        public static JiaoYouSeatApplyItemBgConvert Instance => lazy.Value;

        private static SolidColorBrush EvenIndexBrush;
        private static SolidColorBrush OddIndexBrush;

        /// <summary>
        /// Even rows get opaque white and odd rows get a partly transparent tint with alpha 112,
        /// which gives alternating row backgrounds.
        /// </summary>
        public JiaoYouSeatApplyItemBgConvert()
        {
            try
            {
                OddIndexBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(112, 242, 244, 247));
                EvenIndexBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            }
            catch (Exception e)
            {

            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The index is parsed from text, so ints, longs and numeric strings all work. For
                // example, 4 gives EvenIndexBrush and 7 gives OddIndexBrush. Because -3 % 2 is -1
                // in C#, negative odd numbers also get OddIndexBrush. Null or non-numeric input
                // reaches OddIndexBrush through the catch.
                long index = long.Parse(value.ToString());
                return (index % 2 == 0) ? EvenIndexBrush : OddIndexBrush;
            }
            catch
            {
            }
            return OddIndexBrush;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 直播状态转直播按钮排列的图片
    /// </summary>
    public class LivestateToLivingBtnConvert : IValueConverter
    {
        private static readonly Lazy<LivestateToLivingBtnConvert> lazy =
            new Lazy<LivestateToLivingBtnConvert>(
                () => { return new LivestateToLivingBtnConvert(); });

        public static LivestateToLivingBtnConvert Instance => lazy.Value;

        /// <summary>
        /// Eight button images are built on the first Convert call. Slots 0-2 hold stoplive.1-3,
        /// slots 3-6 hold the living button's normal, hover, press and disabled states, and slot 7
        /// holds stoplive.4.
        /// </summary>
        static BitmapImage[] defaulbitmap = null;

        private void initItem(int index, string uri)
        {
            // The BitmapImage is created before the try, so a load failure or an empty uri leaves
            // an uninitialized image in the slot rather than null.
            defaulbitmap[index] = new BitmapImage();
            try
            {
                if (uri.Length > 0)
                {
                    defaulbitmap[index].BeginInit();
                    // OnLoad decodes the whole image during EndInit, so the resource stream is not
                    // kept open afterwards.
                    defaulbitmap[index].CacheOption = BitmapCacheOption.OnLoad;
                    defaulbitmap[index].UriSource = new Uri(uri);
                    defaulbitmap[index].EndInit();
                }
            }
            catch
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (defaulbitmap == null)
            {
                defaulbitmap = new BitmapImage[8];
                initItem(0, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/stoplive.1.png");
                initItem(1, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/stoplive.2.png");
                initItem(2, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/stoplive.3.png");
                initItem(3, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/btn_living_nomal.png");
                initItem(4, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/btn_living_hover.png");
                initItem(5, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/btn_living_press.png");
                initItem(6, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/btn_living_unable.png");
                initItem(7, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/stoplive.4.png");
            }

            // The parameter must be integer text naming the button position, 0-2 or the special
            // value 3. There is no catch, so a null or non-numeric parameter, or value text that
            // is not true or false, throws out of Convert.
            int Index = int.Parse(parameter.ToString());
            int Step = 0;
            // Parameter 3 is handled alone: live gives slot 7 (stoplive.4), not live gives slot 6
            // (btn_living_unable).
            if (Index == 3)
            {
                Step = 7;
                if (!bool.Parse(value.ToString()))
                {
                    Step = 6;
                }
                return defaulbitmap[Step];
            }
            else
            {
                // When live, the converter picks slot Index from the stoplive images; when not
                // live, it picks slot 3 + Index from the living-button images. For example,
                // parameter "2" with value false gives slot 5, btn_living_press, and with true
                // gives slot 2, stoplive.3.
                if (bool.Parse(value.ToString()))
                {
                    Step = Index;
                    return defaulbitmap[Step];
                }
                else
                {
                    Step = 3 + Index;
                    return defaulbitmap[Step];
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 直播状态转直播按钮文字
    /// </summary>
    public class LivestateToLivingBtnText : IValueConverter
    {
        private static readonly Lazy<LivestateToLivingBtnText> lazy =
           new Lazy<LivestateToLivingBtnText>(
              () => { return new LivestateToLivingBtnText(); });

        public static LivestateToLivingBtnText Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value text must parse as a bool: true shows the end-live label and false shows
            // the start-live label. Null or other text throws, since there is no catch.
            if (bool.Parse(value.ToString()))
            {
                return "结束直播";
            }
            else
            {
                return "开始直播";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    class NickToLivingTittleConvert : IValueConverter
    {
        private static readonly Lazy<NickToLivingTittleConvert> lazy =
           new Lazy<NickToLivingTittleConvert>(
              () => { return new NickToLivingTittleConvert(); });

        public static NickToLivingTittleConvert Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Builds the welcome-to-room title around the value's text. A null value throws on
                // ToString, and the catch then returns an empty string.
                return string.Format("欢迎来到{0}的直播间", value.ToString());
            }
            catch
            {

            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 上电视游戏冷却时间转换
    /// </summary>
    public class OnTVGameCoolTimeToTextConvert : IValueConverter
    {
        private static readonly Lazy<OnTVGameCoolTimeToTextConvert> lazy =
            new Lazy<OnTVGameCoolTimeToTextConvert>(
                () => { return new OnTVGameCoolTimeToTextConvert(); });

        public static OnTVGameCoolTimeToTextConvert Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Null and any parse failure both show empty text.
                if (value == null)
                {
                    return "";
                }
                else
                {
                    // The value is a count of seconds, shown as mm:ss with each part zero-padded
                    // to two digits. For example, 125 gives minute 2 and seconds 5, so "02:05".
                    // Minutes are not capped, so 6000 gives "100:00".
                    int totalTime = int.Parse(value.ToString());
                    // Zero shows the winner-list label instead of a time.
                    if (totalTime == 0)
                    {
                        return "中奖名单";
                    }
                    int seconds = totalTime % 60;
                    int minute = totalTime / 60;
                    return string.Format("{0}:{1}", (minute >= 10 ? minute.ToString() : string.Format("0{0}", minute)), (seconds >= 10 ? seconds.ToString() : string.Format("0{0}", seconds)));
                }

            }
            catch
            {

            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// PK背景图转换
    /// </summary>
    public class PKBgImgConvert : IValueConverter
    {
        private static readonly Lazy<PKBgImgConvert> lazy =
            new Lazy<PKBgImgConvert>(
                () => { return new PKBgImgConvert(); });

        public static PKBgImgConvert Instance => lazy.Value;

        static BitmapImage LeftPKBgImg;
        static BitmapImage LeftPKNegativeBgImg;
        static BitmapImage RightPKBgImg;
        static BitmapImage RightNegativeBgImg;

        /// <summary>
        /// The constructor has no catch, and each new instance reloads all four images into the
        /// shared static fields.
        /// </summary>
        public PKBgImgConvert()
        {
            LeftPKBgImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/bg_team_left.png"));
            LeftPKNegativeBgImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/bg_team_left_1.png"));
            RightPKBgImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/bg_team_right.png"));
            RightNegativeBgImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/bg_team_right_1.png"));
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Charm starts at 0, so a null value counts as non-negative and picks the normal
                // background.
                long charm = 0;
                if (value != null)
                {
                    charm = long.Parse(value.ToString());
                }
                // A null or "left" parameter picks the left-team images, and any other text picks
                // the right-team ones. Within a side, charm >= 0 picks the normal image and a
                // negative charm picks the _1 variant. For example, parameter "right" with value
                // -30 gives RightNegativeBgImg. Non-numeric value text throws and falls back to
                // LeftPKBgImg.
                if (parameter == null || parameter.ToString() == "left")
                {
                    if (charm >= 0)
                    {
                        return LeftPKBgImg;
                    }
                    return LeftPKNegativeBgImg;
                }
                else
                {
                    if (charm >= 0)
                    {
                        return RightPKBgImg;
                    }
                    return RightNegativeBgImg;
                }
            }
            catch
            {

            }
            return LeftPKBgImg;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    ///  PK吸引力图标转换
    /// </summary>
    public class PKCharmImgConvert : IValueConverter
    {
        private static readonly Lazy<PKCharmImgConvert> lazy =
            new Lazy<PKCharmImgConvert>(
                () => { return new PKCharmImgConvert(); });

        public static PKCharmImgConvert Instance => lazy.Value;

        static BitmapImage LeftPKCharmImg;
        static BitmapImage LeftPKNegativeCharmImg;
        static BitmapImage RightPKCharmImg;
        static BitmapImage RightNegativeCharmImg;

        public PKCharmImgConvert()
        {
            LeftPKCharmImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/img_charm_left.png"));
            LeftPKNegativeCharmImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/img_charm_left_1.png"));
            RightPKCharmImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/img_charm_right.png"));
            RightNegativeCharmImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/img_charm_right_1.png"));
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                long charm = 0;
                if (value != null)
                {
                    charm = long.Parse(value.ToString());
                }
                // Uses the same side and sign rules as PKBgImgConvert, applied to the charm icons.
                // A null charm counts as 0, a null or "left" parameter means left, and a negative
                // charm picks the _1 icon. Bad value text falls back to LeftPKCharmImg.
                if (parameter == null || parameter.ToString() == "left")
                {
                    if (charm >= 0)
                    {
                        return LeftPKCharmImg;
                    }
                    return LeftPKNegativeCharmImg;
                }
                else
                {
                    if (charm >= 0)
                    {
                        return RightPKCharmImg;
                    }
                    return RightNegativeCharmImg;
                }
            }
            catch
            {
            }
            return LeftPKCharmImg;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    ///  PK胜负结果图标转换
    /// </summary>
    public class PKResultImgConvert : IValueConverter
    {
        private static readonly Lazy<PKResultImgConvert> lazy =
            new Lazy<PKResultImgConvert>(
                () => { return new PKResultImgConvert(); });

        public static PKResultImgConvert Instance => lazy.Value;

        static BitmapImage imgWin;
        static BitmapImage imgFail;
        static BitmapImage imgDraw;

        public PKResultImgConvert()
        {
            imgWin = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/result_win.png"));
            imgFail = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/result_fail.png"));
            imgDraw = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/result_draw.png"));
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string result = "";
                if (value != null)
                {
                    result = value.ToString();
                }
                // Matches the text exactly and case-sensitively against kWin, kFail and kDraw. Any
                // other text, including the empty string left by a null value, falls through to
                // imgWin.
                if (result == "kWin")
                {
                    return imgWin;
                }
                if (result == "kFail")
                {
                    return imgFail;
                }
                if (result == "kDraw")
                {
                    return imgDraw;
                }
            }
            catch
            {
    
            }
            return imgWin;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    //房间类型转房间麦位标识
    public class RoomTypeToMeetingSeatNameColor : IValueConverter
    {
        private static readonly Lazy<RoomTypeToMeetingSeatNameColor> lazy =
            new Lazy<RoomTypeToMeetingSeatNameColor>(
                () => { return new RoomTypeToMeetingSeatNameColor(); });

        public static RoomTypeToMeetingSeatNameColor Instance => lazy.Value;

        private static SolidColorBrush Brush1;
        private static SolidColorBrush Brush2;

        /// <summary>
        /// Brush1 is opaque white, and Brush2 is a nearly opaque highlight with alpha 250, used
        /// when the value matches the parameter.
        /// </summary>
        public RoomTypeToMeetingSeatNameColor()
        {
            try
            {
                Brush1 = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                Brush2 = new SolidColorBrush(System.Windows.Media.Color.FromArgb(250, 255, 219, 26));
            }
            catch (Exception e)
            {

            }
        }


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                {
                    return Brush1;
                }
                var targetParameter = parameter.ToString();

                var res = value.ToString();

                // Compares the text of value and parameter ordinally. For example, value 3 with
                // parameter "3" gives Brush2, and with "4" gives Brush1; a null on either side
                // also gives Brush1.
                if (res == targetParameter)
                {
                    return Brush2;
                }
                else
                {
                    return Brush1;
                }
            }
            catch (Exception e)
            {
                Impl.Exception($"异常:{e.ToString()}", null);
            }
            return Brush1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// 麦克风状态转麦克风按钮ico
    /// 静音按钮
    /// 伴奏按钮
    /// </summary>
    public class ValueStateToValueBtnIco : IValueConverter
    {
        private static readonly Lazy<ValueStateToValueBtnIco> lazy =
            new Lazy<ValueStateToValueBtnIco>(
                () => { return new ValueStateToValueBtnIco(); });

        public static ValueStateToValueBtnIco Instance => lazy.Value;

        /// <summary>
        /// A 3 by 6 table built on the first Convert call. The row is the button (0 mic, 1 sound, 2
        /// accompaniment, matching the resource folders), and columns 0-2 and 3-5 hold two sets of
        /// three images. In rows 0 and 1, columns 0-2 all use 1-1.png.
        /// </summary>
        static BitmapImage[,] defaulbitmap = null;

        private void initItem(int index, int index2, string uri)
        {
            try
            {
                if (uri.Length > 0)
                {
                    // The image is created only inside the try and only for a non-empty uri, so an
                    // empty uri leaves the slot null.
                    defaulbitmap[index, index2] = new BitmapImage();
                    defaulbitmap[index, index2].BeginInit();
                    defaulbitmap[index, index2].CacheOption = BitmapCacheOption.OnLoad;
                    defaulbitmap[index, index2].UriSource = new Uri(uri);
                    defaulbitmap[index, index2].EndInit();
                }
            }
            catch
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (defaulbitmap == null)
            {
                defaulbitmap = new BitmapImage[3, 6];

                initItem(0, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/mic/1-1.png");
                initItem(0, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/mic/1-1.png");
                initItem(0, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/mic/1-1.png");
                initItem(0, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/mic/2-1.png");
                initItem(0, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/mic/2-2.png");
                initItem(0, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/mic/2-3.png");

                initItem(1, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/sound/1-1.png");
                initItem(1, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/sound/1-1.png");
                initItem(1, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/sound/1-1.png");
                initItem(1, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/sound/2-1.png");
                initItem(1, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/sound/2-2.png");
                initItem(1, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/sound/2-3.png");

                initItem(2, 0, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/accompany/normal.png");
                initItem(2, 1, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/accompany/hover.png");
                initItem(2, 2, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/accompany/click.png");
                initItem(2, 3, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/accompany/2-1.png");
                initItem(2, 4, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/accompany/2-2.png");
                initItem(2, 5, "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/accompany/2-3.png");
            }

            // A value above -1 selects columns 0-2, and -1 or below selects columns 3-5. The
            // parameter is "row,step" text. For example, value 0 with "2,1" gives [2,1],
            // accompany/hover.png, and value -1 with "0,2" gives [0,5], mic/2-3.png. There is no
            // catch, so a missing comma, non-numeric text or out-of-range numbers throw.
            int Index2 = int.Parse(value.ToString()) > -1 ? 1 : 0;
            String[] strList = parameter.ToString().Split(',');
            int Index = int.Parse(strList[0]);
            int Step = int.Parse(strList[1]);
            if (Index2 != 0)
            {
                return defaulbitmap[Index, Step];
            }
            else
            {
                return defaulbitmap[Index, 3 + Step];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
