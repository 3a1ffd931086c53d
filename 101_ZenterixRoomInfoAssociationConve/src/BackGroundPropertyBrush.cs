/*
 * Holds two brushes in a fixed order, so a position picks one: index 0 gives faint orange, index 1
 * gives opaque white.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenterix.RoomInfo.Association.Converter
{
    class BackGroundPropertyBrush :List<object>
    {
        public BackGroundPropertyBrush()
        {
            // Alpha 16 of 255 makes this orange about 6% opaque.
            this.Add(new SolidColorBrush(Color.FromArgb(16, 255, 150, 0)));
            this.Add(new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)));
        }
    }
}
