using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.PropModule
{
    /// <summary>
    /// Shows the motorcade (fans' car team) parts of the prop popup for motorcade props only.
    /// </summary>
    public class PropIdToMotorcadeVisibility : IValueConverter
    {
        private static HashSet<int> _motorcadePropIds = new HashSet<int>();

        /// <summary>The motorcade props, as the room's motorcade config names them.</summary>
        public static void SetMotorcadePropIds(IEnumerable<int> propIds)
        {
            _motorcadePropIds = new HashSet<int>(propIds);
        }

        public static bool IsMotorcadeProp(int propId)
        {
            return _motorcadePropIds.Contains(propId);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int propId && IsMotorcadeProp(propId) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
