/*
 * Holds two solid brushes, picked by index 0 or 1.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenterix.LiveInfoContainer.Convert
{
    class BackGroundPropertyBrush : List<object>
    {
        public BackGroundPropertyBrush()
        {
            // Alpha 0x10 is 16 of 255, about 6 percent opacity, so this tint is faint.
            Add(new SolidColorBrush(Color.FromArgb(0x10, 0xff, 0x96, 0x00)));
            Add(new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0xff, 0xff)));
        }
    }
}
