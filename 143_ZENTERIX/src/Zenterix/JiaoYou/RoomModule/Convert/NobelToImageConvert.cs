/*
 * Turns a noble level into one of seven badge images for WPF bindings. NobelToImageConvert takes
 * either an int level or a NobleLevelInfo. NobelToImageConvertMulti takes a level plus an optional
 * attribute type from a multi-binding. Both map levels 1–6 to slots 0–5 of a static image array
 * and use a separate static image for a special case. The images are loaded from pack URIs in each
 * class's constructor, and the array is built only on first construction while the special image
 * is reloaded every time. Unmatched, unparsable or throwing input yields null, and ConvertBack
 * returns null, so only the forward direction is usable.
 */
using ZENTERIX;
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.RoomModule.Convert
{
    /// <summary>
    /// 贵族勋章转换为贵族图片
    /// </summary>
    public class NobelToImageConvert : IValueConverter
    {
        /// <summary>
        /// Shared by every instance of this class and filled by the first constructor; the Multi
        /// class below has its own separate static fields.
        /// </summary>
        static BitmapImage[] nobles;
        /// <summary>
        /// Image for the special case (icLevel 7 here); every constructor call replaces it with a
        /// freshly created BitmapImage.
        /// </summary>
        static BitmapImage imgLevelGod;

        /// <summary>
        /// If loading throws partway, the exception is swallowed and the remaining slots stay null;
        /// since the array already exists, later constructors do not refill it.
        /// </summary>
        public NobelToImageConvert()
        {
            try
            {
                if (nobles == null)
                {
                    //Resources/noble
                    nobles = new BitmapImage[6];
                    nobles[0] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_jianshi-pc.png"));
                    nobles[1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_qishi-pc.png"));
                    nobles[2] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_lingzhu-pc.png"));
                    nobles[3] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_gongjue-pc.png"));
                    nobles[4] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_junwang-pc.png"));
                    nobles[5] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_dadi-pc.png"));
                }

                imgLevelGod = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_chaoshen-pc.png"));
            }
            catch (Exception e)
            {
            	
            }
        }

        /// <summary>
        /// A boxed int is used directly as the level. For a NobleLevelInfo, only iAttrType is read:
        /// type 66 gives icLevel 7, and any other type leaves the level at 0, which returns null.
        /// For example, value 3 returns nobles[2], and a NobleLevelInfo with iAttrType 66 returns
        /// imgLevelGod.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    int icLevel = 0;
                    // Only an exact boxed int matches here; a long or a string goes to the as-cast
                    // below, fails it, and returns null.
                    if (value is int)
                    {
                        icLevel = (int)value;
                    }
                    else
                    {
                        NobleLevelInfo levelInfo = value as NobleLevelInfo;
                        if (levelInfo == null)
                        {
                            return null;
                        }
                        if (levelInfo.iAttrType == 66)
                        {
                            //超神勋章
                            icLevel = 7;
                        }
                    }

                    // Levels outside 1–7, including the default 0, fall through the switch to the
                    // null return at the end.
                    switch (icLevel)
                    {
                        case 1:
                            {
                                //剑士
                                return nobles[0];
                            }
                        case 2:
                            {
                                //骑士
                                return nobles[1];
                            }
                        case 3:
                            {
                                //领主
                                return nobles[2];
                            }
                        case 4:
                            {
                                //公爵
                                return nobles[3];
                            }
                        case 5:
                            {
                                //君王
                                return nobles[4];
                            }
                        case 6:
                            {
                                //大帝
                                return nobles[5];
                            }
                        case 7:
                            {
                                //超神
                                return imgLevelGod;
                            }
                    }
                }
            }
            catch { }

            // Reached for null input, unmatched levels and any caught exception, so in each of
            // these cases the binding shows no image.
            return null;
        }

        /// <summary>
        /// There is no reverse mapping from an image back to a level.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    } 


    /// <summary>
    /// 贵族勋章转换为贵族图片
    /// </summary>
    public class NobelToImageConvertMulti : IMultiValueConverter
    {
        /// <summary>
        /// Separate from NobelToImageConvert's statics and filled by this class's first
        /// constructor, with the same null-slot behaviour if loading fails partway.
        /// </summary>
        static BitmapImage[] nobles;
        static BitmapImage imgLevelGod;

        public NobelToImageConvertMulti()
        {
            try
            {
                if (nobles == null)
                {
                    //Resources/noble
                    nobles = new BitmapImage[6];
                    nobles[0] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_jianshi-pc.png"));
                    nobles[1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_qishi-pc.png"));
                    nobles[2] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_lingzhu-pc.png"));
                    nobles[3] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_gongjue-pc.png"));
                    nobles[4] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_junwang-pc.png"));
                    nobles[5] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_dadi-pc.png"));
                }

                imgLevelGod = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/noble/ic_noble_level_chaoshen-pc.png"));
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// values[0] is the level, and values[1], when present, is the attribute type. Both are
        /// read through ToString and int.Parse, so any value whose text is an integer is accepted.
        /// Attribute type 66 wins over any level: {3, 66} gives imgLevelGod, {3, 0} gives
        /// nobles[2], and a single value {6} gives nobles[5]. An empty array, a null element or
        /// non-numeric text throws inside the try and returns null.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values != null)
                {
                    int icLevel = int.Parse(values[0].ToString());
                    int iAttrType = 0;
                    // With only one bound value, the attribute type stays 0, so the level alone
                    // decides.
                    if (values.Length >= 2)
                        iAttrType = int.Parse(values[1].ToString());

                    if (iAttrType == 66)
                    {
                        //超神勋章
                        return imgLevelGod;
                    }

                    // There is no case 7 here, so level 7 returns null; the special image is
                    // reached only through attribute type 66.
                    switch (icLevel)
                    {
                        case 1:
                            {
                                //剑士
                                return nobles[0];
                            }
                        case 2:
                            {
                                //骑士
                                return nobles[1];
                            }
                        case 3:
                            {
                                //领主
                                return nobles[2];
                            }
                        case 4:
                            {
                                //公爵
                                return nobles[3];
                            }
                        case 5:
                            {
                                //君王
                                return nobles[4];
                            }
                        case 6:
                            {
                                //大帝
                                return nobles[5];
                            }
                    }
                }
            }
            catch { }

            // Reached for levels outside 1–6, for a null array and for any parse or index
            // exception.
            return null;
        }

        /// <summary>
        /// Returning null sends nothing back, so the bound source values are never updated from the
        /// image.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
