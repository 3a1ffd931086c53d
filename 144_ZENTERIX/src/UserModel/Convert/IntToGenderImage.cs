/*
 * Maps a gender code to one of two bundled images for binding. Both images are loaded from pack
 * resources into shared static fields each time an instance is built, and a failed load is
 * swallowed. A null value or code 1 gives the male image; any other code, or text that fails to
 * convert, gives the female image.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.UserModel.Convert
{
    class IntToGenderImage : IValueConverter
    {
        private static BitmapImage MaleImge;
        private static BitmapImage FemaleImge;
        public IntToGenderImage()
        {
            try
            {
                MaleImge = new BitmapImage(new Uri("pack://application:,,,/Zenterix.UserModel;Component/Resources/male.png"));
                FemaleImge = new BitmapImage(new Uri("pack://application:,,,/Zenterix.UserModel;Component/Resources/female.png"));
            }
            catch (Exception)
            {
            }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return MaleImge;
                }
                // The value goes through its string form first, so both the number 1 and the text
                // "1" match.
                if (System.Convert.ToInt32(value.ToString()) ==
                    1)
                {
                    return MaleImge;
                }
            }
            catch
            {
            }
            return FemaleImge;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
