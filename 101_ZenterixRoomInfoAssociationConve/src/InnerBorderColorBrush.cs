/*
 * Holds two brushes in a fixed order, so a position picks one: index 0 gives solid orange, index 1
 * gives fully transparent.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenterix.RoomInfo.Association.Converter
{
    class InnerBorderColorBrush :List<object>
    {
        public InnerBorderColorBrush()
        {
            this.Add(new SolidColorBrush(Color.FromRgb(255, 136, 0)));
            // Alpha 0 means anything painted with this brush is invisible.
            this.Add(new SolidColorBrush(Color.FromArgb(0, 0, 0, 0)));
        }
    }
}
