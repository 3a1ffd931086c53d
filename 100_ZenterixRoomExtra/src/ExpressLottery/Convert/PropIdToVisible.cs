/*
 * Decides visibility from whether a prop id has an image from PropertyImpl.GetPropertyImageById.
 * By default a found image shows the element; the parameter "-" inverts this so the element shows
 * only when the id has no image.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    class PropIdToVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value.ToString() == "")
                {
                    return null;
                }

                // The parameter must be exactly "-" to invert; any other text, or none, keeps the
                // normal sense.
                bool bSetNull = parameter != null && parameter.ToString() == "-";

                int iPId = System.Convert.ToInt32(value);
                // Example: id 0 with no parameter gives Collapsed; with parameter "-" it gives
                // Visible.
                if (iPId <= 0) { return bSetNull ? Visibility.Visible : Visibility.Collapsed; }

                var Img =  Zenterix.Converter.Interface.PropertyImpl.GetPropertyImageById(iPId);
                if (Img == null) { return bSetNull ? Visibility.Visible : Visibility.Collapsed; }
                // An image exists here, so the normal sense shows the element and the inverted
                // sense hides it.
                return bSetNull ? Visibility.Collapsed : Visibility.Visible;
            }
            catch
            {
            }

            // Null is returned on any failure, and the binding then
            // leaves the visibility as it was.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
