/*
 * Turns a gender code into one of two images loaded from the resources of the Zenterix.Login
 * assembly. Only a null value or the code 1 gives the male image.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.Login.Convert
{
    /// <summary>
    /// 性别[-1:未知; 0:女; 1:男]
    /// </summary>
    class IntToGenderImage : IValueConverter
    {
        private static BitmapImage MaleImge = null;
        private static BitmapImage FemaleImge = null;

        /// <summary>
        /// Each new instance reloads both images into static fields that all instances share. If a
        /// load throws, the exception is swallowed and the field keeps its earlier value, which is
        /// null on first construction.
        /// </summary>
        public IntToGenderImage()
        {
            try
            {
                MaleImge = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Zenterix.Login;Component/Resources/male.png"));
                FemaleImge = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Zenterix.Login;Component/Resources/female.png"));
            }
            catch (Exception)
            {

            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return MaleImge;
                }
                else if (System.Convert.ToInt32(value.ToString()) == 1)
                {
                    return MaleImge;
                }
            }
            catch
            {
            }

            // Reached by every other input: -1 and 0 both return FemaleImge, and text such as "x"
            // throws, is caught, and also ends here.
            return FemaleImge;


        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
