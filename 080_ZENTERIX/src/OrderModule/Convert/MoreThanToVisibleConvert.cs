/*
 * WPF binding converter that shows an element when the bound value, read as an integer, is greater
 * than a threshold from the converter parameter, and collapses it otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.OrderModule.Convert {
  internal class MoreThanToVisibleConvert : IValueConverter {
    public object Convert(object value,
                          Type targetType,
                          object parameter,
                          CultureInfo culture)
    {
      try {
        // A null value shows the element.
        if (value == null) {
          return Visibility.Visible;
        }

        int valueNum;
        // Text that does not parse leaves valueNum at 0, so "abc" with no parameter collapses the
        // element.
        int.TryParse(value.ToString(),
                     out valueNum);

        if (parameter == null) {
          return valueNum > 0
                 ? Visibility.Visible
                 : Visibility.Collapsed;
        }

        // Passing "-" inverts the test: the element is shown for zero or negative values.
        if (parameter.ToString() == "-") {
          return valueNum <= 0
                 ? Visibility.Visible
                 : Visibility.Collapsed;
        }

        // A parameter that does not parse becomes 0, which gives the same result as a null
        // parameter.
        int.TryParse(parameter.ToString(),
                     out int paraNum);
        return valueNum > paraNum
               ? Visibility.Visible
               : Visibility.Collapsed;
      }
      catch (Exception err) {
        LogHelper.LogError(err.Message);
      }

      // Reached only after a logged exception, so a failure leaves the element visible.
      return Visibility.Visible;
    }

    public object ConvertBack(object value,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
    {
      return null;
    }
  }
}
