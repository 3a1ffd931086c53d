/*
 * Holds two solid brushes, picked by index 0 or 1.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenterix.LiveInfoContainer.Convert
{
    class InnerBorderColorBrush : List<object>
    {
        public InnerBorderColorBrush()
        {
            Add(new SolidColorBrush(Color.FromRgb(255, 136, 0)));
            // Alpha 0 makes this brush fully transparent, so index 1 draws nothing visible.
            Add(new SolidColorBrush(Color.FromArgb(0x00, 0x00, 0x00, 0X00)));
        }
    }
}
