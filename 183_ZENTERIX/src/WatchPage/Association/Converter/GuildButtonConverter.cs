/*
 * Three brush lists, each filled in its constructor with two SolidColorBrush entries at fixed
 * indexes 0 and 1.
 */
using Zenterix.WatchPage.Association.Util;
using Zenterix.WatchPage.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.WatchPage.Association.Converter
{
    class BackGroundPropertyBrush : List<object>
    {
        public BackGroundPropertyBrush()
        {
            // Index 0 is orange at alpha 0x10, about 6% opacity, so only a faint tint; index 1 is
            // opaque white.
            this.Add(new SolidColorBrush(Color.FromArgb(0x10, 0xff, 0x96, 0x00)));
            this.Add(new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0xff, 0xff)));
        }
    }

    class InnerBorderColorBrush : List<object>
    {
        public InnerBorderColorBrush()
        {
            this.Add(new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0x88, 0x00)));
            // Index 1 has alpha 0 and so draws nothing, unlike the opaque orange at index 0.
            this.Add(new SolidColorBrush(Color.FromArgb(0x00, 0x00, 0x00, 0x00)));
        }
    }

    class DescriptionForegroundBrush : List<object>
    {
        public DescriptionForegroundBrush()
        {
            // Both entries are opaque: orange at index 0, dark gray at index 1.
            this.Add(new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0x88, 0x00)));
            this.Add(new SolidColorBrush(Color.FromArgb(0xff, 0x44, 0x44, 0x44)));
        }
    }
}
