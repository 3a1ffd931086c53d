/*
 * Turns an integer category id from a WPF binding into a small vector tab icon. Convert parses the
 * bound value, treats the converter parameter "-" as a hover request and sends three ids to
 * builder methods; any other id, a null value or an error yields null. Each builder parses fixed
 * path data into GeometryDrawing objects filled white, or grey on hover, groups them under a clip
 * rectangle and wraps them in a DrawingImage. One shared instance is exposed through a lazily
 * created static property.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace DaldeVio.Converter
{
    /// <summary>
    /// Holds no state, so the shared Instance can serve every binding; a new image is built on each
    /// Convert call rather than cached.
    /// </summary>
    public class TabIconConverter : IValueConverter
    {

        /// <summary>
        /// 单例
        /// </summary>
        public static TabIconConverter Instance => LazyInstance.Value;

        // 游戏-web
        private DrawingImage GetWebGameIcon(bool isHover)
        {
            try
            {
                // Normal colour is white; hover switches to the grey RGB(211, 211, 211).
                Color iconColor = Color.FromRgb(255, 255, 255);
                if (isHover)
                {
                    iconColor = Color.FromRgb(211, 211, 211);
                }
                // Clip box spans 0 to 25 horizontally and 0 to 24 vertically, so anything drawn
                // outside it is cut away.
                Geometry clipGeometry = Geometry.Parse("M0,0 V24 H25 V0 H0 Z");
                DrawingGroup drawingGroup = new DrawingGroup
                {
                    ClipGeometry = clipGeometry
                };
                // F0 selects the even-odd fill rule, so a region enclosed an even number of times
                // by the subpaths is left unfilled.
                GeometryDrawing geometryDrawing = new GeometryDrawing
                {
                    Brush = new SolidColorBrush(iconColor),
                    Geometry = Geometry.Parse("F0 M25,24z M0,0z M18.7001,8.90561L19.0586,4.69335 14.8463,5.05183 7.02691,14.4396 6.24261,13.6553 4.67422,14.4171 6.22032,15.9632 3.93477,18.2488 5.50316,19.8172 7.78871,17.5316 9.3346,19.0775 10.0964,17.5091 9.3123,16.725 18.7001,8.90561z")
                };
                // Each drawing gets its own SolidColorBrush of the same colour; children of the
                // group render in the order added, later ones on top.
                drawingGroup.Children.Add(geometryDrawing);
                GeometryDrawing geometryDrawing2 = new GeometryDrawing
                {
                    Brush = new SolidColorBrush(iconColor),
                    Geometry = Geometry.Parse("F0 M25,24z M0,0z M11.8889,8.60244L14.8279,12.1309 11.8889,14.5789 8.94993,12.1309 11.8889,8.60244z M11.0669,7.61555L8.9315,5.05185 4.71924,4.69336 5.07773,8.90562 7.9793,11.3224 11.0669,7.61555z M12.8758,15.4009L14.4646,16.7243 13.6815,17.5075 14.4432,19.0758 15.9887,17.5304 18.2746,19.8164 19.843,18.248 17.5571,15.962 19.1036,14.4155 17.5352,13.6537 16.7502,14.4387 15.6364,13.1016 12.8758,15.4009z")
                };
                drawingGroup.Children.Add(geometryDrawing2);
                // DrawingImage is an ImageSource, so the result can be assigned straight to an
                // Image's Source through the binding.
                return new DrawingImage(drawingGroup);
            }
            catch (Exception exception)
            {
                // A failure is logged and execution falls through to return null, so the bound
                // element gets no image instead of an exception.
                LogHelper.LogError(exception.Message);
            }
            return null;
        }

        // 游戏-原生
        private DrawingImage GetMiniGameIcon(bool isHover)
        {
            try
            {
                Color iconColor = Color.FromRgb(255, 255, 255);
                if (isHover)
                {
                    iconColor = Color.FromRgb(211, 211, 211);
                }
                // Same pattern as the web-game builder but with a square 24 by 24 clip and a
                // single path.
                Geometry clipGeometry = Geometry.Parse("M0,0 V24 H24 V0 H0 Z");
                GeometryDrawing geometryDrawing = new GeometryDrawing
                {
                    Brush = new SolidColorBrush(iconColor),
                    Geometry = Geometry.Parse("F0 M24,24z M0,0z M12,20.5C16.6944,20.5 20.5,16.6944 20.5,12 20.5,7.30558 16.6944,3.5 12,3.5 7.30558,3.5 3.5,7.30558 3.5,12 3.5,16.6944 7.30558,20.5 12,20.5z M15.1131,8.88725C14.5607,8.33492 13.6652,8.33492 13.1129,8.88725 12.8168,9.18339 12.6793,9.57705 12.7009,9.96627L12.7019,9.98562 12.7019,10.005 12.7019,14.0358 12.7006,14.0358C12.7208,14.7802 12.4465,15.5336 11.8773,16.1027 10.7782,17.2018 8.99631,17.2018 7.89725,16.1027 6.79819,15.0036 6.79819,13.2217 7.89725,12.1226 8.48668,11.5332 9.27364,11.26 10.0437,11.3027L9.96623,12.7005C9.57701,12.679 9.18334,12.8165 8.8872,13.1126 8.33487,13.6649 8.33487,14.5604 8.8872,15.1128 9.43953,15.6651 10.335,15.6651 10.8874,15.1128 11.1835,14.8166 11.321,14.4229 11.2994,14.0337L11.3019,14.0336 11.3019,10.023C11.2653,9.25959 11.5388,8.48144 12.123,7.8973 13.222,6.79823 15.004,6.79823 16.103,7.8973 17.2021,8.99636 17.2021,10.7783 16.103,11.8774 15.5136,12.4668 14.7266,12.74 13.9566,12.6973L14.0341,11.2995C14.4233,11.321 14.8169,11.1835 15.1131,10.8874 15.6654,10.3351 15.6654,9.43957 15.1131,8.88725z")
                };
                DrawingGroup drawingGroup = new DrawingGroup
                {
                    ClipGeometry = clipGeometry
                };
                drawingGroup.Children.Add(geometryDrawing);
                return new DrawingImage(drawingGroup);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
            return null;
        }
        // 商城-原生
        private DrawingImage GetProMallIcon(bool isHover)
        {
            try
            {
                Color iconColor = Color.FromRgb(255, 255, 255);
                if (isHover)
                {
                    iconColor = Color.FromRgb(211, 211, 211);
                }
                Geometry clipGeometry = Geometry.Parse("M0,0 V24 H24 V0 H0 Z");
                DrawingGroup drawingGroup = new DrawingGroup
                {
                    ClipGeometry = clipGeometry
                };
                drawingGroup.Children.Add(new GeometryDrawing
                {
                    Geometry = Geometry.Parse("F0 M24,24z M0,0z M8.9567,20.7581C9.84293,20.7581 10.5614,20.0397 10.5614,19.1535 10.5614,18.2673 9.84293,17.5488 8.9567,17.5488 8.07048,17.5488 7.35205,18.2673 7.35205,19.1535 7.35205,20.0397 8.07048,20.7581 8.9567,20.7581z M16.9991,20.7581C17.8853,20.7581 18.6038,20.0397 18.6038,19.1535 18.6038,18.2673 17.8853,17.5488 16.9991,17.5488 16.1129,17.5488 15.3945,18.2673 15.3945,19.1535 15.3945,20.0397 16.1129,20.7581 16.9991,20.7581z"),
                    Brush = new SolidColorBrush(iconColor)
                });
                drawingGroup.Children.Add(new GeometryDrawing
                {
                    Geometry = Geometry.Parse("F0 M24,24z M0,0z M3.37502,4.27319L6.05883,4.27319C6.43557,4.27319,6.76156,4.53531,6.84245,4.90326L7.28292,6.90696 20.625,6.90696 18.6192,16.5349 7.38486,16.5349 5.38081,5.85264 3.375,5.85264 3.37502,4.27319z M15.8469,14.0223L10.1687,14.0223 10.0108,12.6584 16.0746,12.6584 15.8469,14.0223z M16.3979,10.722L9.78651,10.722 9.62855,9.35807 16.6256,9.35807 16.3979,10.722z"),
                    Brush = new SolidColorBrush(iconColor)
                });
                return new DrawingImage(drawingGroup);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
            return null;
        }



        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                // Unparsable text leaves cateId at 0, which matches none of the ids below and ends
                // in null; e.g. "abc" or 12.5 gives no icon.
                int.TryParse(value.ToString(), out var cateId);
                // Only a parameter whose text is exactly "-" requests the hover colour; e.g. value
                // -1100 with parameter "-" calls GetMiniGameIcon(true) and returns the grey
                // variant, while no parameter gives white.
                var isHover = parameter != null && parameter.ToString() == "-";
                // -1200 maps to GetWebGameIcon, -1100 to GetMiniGameIcon and -1300 to
                // GetProMallIcon; the checks are independent and at most one can match.
                if (cateId == -1200)
                {
                    return GetWebGameIcon(isHover);
                }
                if (cateId == -1100)
                {
                    return GetMiniGameIcon(isHover);
                }
                if (cateId == -1300)
                {
                    return GetProMallIcon(isHover);
                }

            }
            catch (Exception exception)
            {
                // Exceptions raised here, e.g. from value.ToString(), are logged and the method
                // returns null.
                LogHelper.LogError(exception.Message);
            }
            return null;
        }

        /// <summary>
        /// Binding back is not supported: ConvertBack returns null for any input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Without a factory, Lazy&lt;T&gt; creates the instance through the public parameterless
        /// constructor on first access of Instance, and its default thread-safety mode makes that
        /// happen only once.
        /// </summary>
        private static readonly Lazy<TabIconConverter> LazyInstance = new Lazy<TabIconConverter>();
    }
}
