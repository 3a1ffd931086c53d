/*
 * WPF value converters for the property view. One picks a label background brush from a presenter
 * flag. The other three turn a PropsItem into display text chosen by its grade. They share one
 * grade ladder: grade 4 and up reads the third tier of tSpecialInfo, grade 3 reads the second, and
 * grades 1 and 2 read the first. Any other grade, or any failure, gives an empty string. Every
 * converter swallows exceptions and returns its fallback, and ConvertBack always returns null.
 */
using ZENTERIX;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Zenterix.WatchFrame.PropertyView.Convert
{
    public class JiaoYouUserItemLabelBgConvert : IValueConverter
    {
        /// <summary>
        /// Both brush fields are shared by all instances, and each constructor call assigns new
        /// brushes to them, so every instance returns the brushes from the most recent
        /// construction.
        /// </summary>
        private static SolidColorBrush PresenterBgBrush;
        private static SolidColorBrush UserBgBrush;
        public JiaoYouUserItemLabelBgConvert()
        {
            // Errors while building the brushes are swallowed, which leaves the earlier brushes in
            // place, or null if no construction has succeeded yet.
            try
            {
                PresenterBgBrush = new SolidColorBrush(Color.FromRgb(0xff, 0x96, 0x00));
                UserBgBrush = new SolidColorBrush(Color.FromRgb(0xAC, 0x8B, 0xFF));
            }
            catch (Exception)
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try 
            {
                if (value != null)
                {
                    // The comparison is on text, so a bool true or the string "True" selects the
                    // presenter brush, while lowercase "true", false or any other value gets the
                    // user brush.
                    if (value.ToString() == true.ToString())
                    {
                        return PresenterBgBrush;
                    }
                    else
                    {
                        return UserBgBrush;
                    }
                }
                else
                {
                    return UserBgBrush;
                }
            }
            catch
            {
            }
            // Execution gets here only when an exception was caught above.
            return UserBgBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Shows the single count for the item's grade tier with the suffix 个; for example, grade 3
    /// with iSecondSingle 5 gives "5个".
    /// </summary>
    class PropDataToEffectCount : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // WPF passes UnsetValue when a binding has no resolved value yet, and both that
                // and null show nothing.
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }
                string strRet = "";
                PropsItem Item = value as PropsItem;
                if(null == Item)
                {
                    return "";
                }
                // A null tSpecialInfo throws here, and the catch turns that into an empty string.
                if(Item.iPropsGrade >= 4)
                {
                    strRet = string.Format("{0}个", Item.tSpecialInfo.iThirdSingle);
                    return strRet;
                }
                else if(Item.iPropsGrade == 3)
                {
                    strRet = string.Format("{0}个", Item.tSpecialInfo.iSecondSingle);
                    return strRet;
                }
                else if(Item.iPropsGrade == 1 ||
                    Item.iPropsGrade == 2)
                {
                    strRet = string.Format("{0}个",Item.tSpecialInfo.iFirstSingle);

                    return strRet;
                }
            }
            catch
            {
            }
            // Execution gets here for grades below 1 and after any caught exception.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Uses the same grade ladder as PropDataToEffectCount but reads the group fields and appends
    /// 组; for example, grade 4 with iThirdGroup 2 gives "2组".
    /// </summary>
    class PropDataToEffectGroup : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }
                string strRet = "";
                PropsItem Item = value as PropsItem;
                if (null == Item)
                {
                    return "";
                }
                if (Item.iPropsGrade >= 4)
                {
                    strRet = string.Format("{0}组", Item.tSpecialInfo.iThirdGroup);
                    return strRet;
                }
                else if (Item.iPropsGrade == 3)
                {
                    strRet = string.Format("{0}组", Item.tSpecialInfo.iSecondGroup);
                    return strRet;
                }
                else if (Item.iPropsGrade == 1 ||
                    Item.iPropsGrade == 2)
                {
                    strRet = string.Format("{0}组", Item.tSpecialInfo.iFirstGroup);

                    return strRet;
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
    /// Uses the same grade ladder to produce 触发 followed by the tier's tip text; a null tip formats
    /// as "触发" alone, because string.Format writes null arguments as empty.
    /// </summary>
    class PropDataToEffectLevel : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }
                string strRet = "";
                PropsItem Item = value as PropsItem;
                if (null == Item)
                {
                    return "";
                }
                if (Item.iPropsGrade >= 4)
                {
                    strRet = string.Format("触发{0}", Item.tSpecialInfo.sThirdTips);
                    
                    return strRet;
                }
                else if (Item.iPropsGrade == 3)
                {
                    strRet = string.Format("触发{0}", Item.tSpecialInfo.sSecondTips);
                    return strRet;
                }
                else if (Item.iPropsGrade == 1 ||
                    Item.iPropsGrade == 2)
                {
                    strRet = string.Format("触发{0}", Item.tSpecialInfo.sFirstTips);

                    return strRet;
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
}
