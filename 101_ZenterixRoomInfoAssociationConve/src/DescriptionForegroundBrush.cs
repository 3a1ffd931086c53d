/*
 * Holds two opaque brushes in a fixed order, so a position picks one: index 0 gives orange, index
 * 1 gives dark gray.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenterix.RoomInfo.Association.Converter
{
    class DescriptionForegroundBrush :List<object>
    {
        public DescriptionForegroundBrush()
        {
            this.Add(new SolidColorBrush(Color.FromRgb(255,136,0)));
            this.Add(new SolidColorBrush(Color.FromRgb(68,68,68)));
        }
    }
}
