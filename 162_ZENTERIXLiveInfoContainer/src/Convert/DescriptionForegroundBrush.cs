/*
 * Holds two solid brushes, picked by index 0 or 1.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenterix.LiveInfoContainer.Convert
{
    class DescriptionForegroundBrush : List<object>
    {
        public DescriptionForegroundBrush()
        {
            // FromRgb fixes alpha at 255, so both entries are fully opaque.
            Add(new SolidColorBrush(Color.FromRgb(255, 136, 0)));
            Add(new SolidColorBrush(Color.FromRgb(68, 68, 68)));
        }
    }
}
