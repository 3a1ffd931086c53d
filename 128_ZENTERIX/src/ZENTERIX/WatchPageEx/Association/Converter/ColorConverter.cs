/*
 * Defines three brush lists that XAML can instantiate as resources. Each is a List<object> holding
 * exactly two solid brushes at fixed positions 0 and 1, so a consumer selects a brush by index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenterix.WatchPageEx.Association.Converter
{
    /// <summary>
    /// BackGroundPropertyBrush
    /// </summary>
    internal class BackGroundPropertyBrush : List<object>
    {
        public BackGroundPropertyBrush()
        {
            // Alpha 0x10 makes this a faint tint over whatever lies beneath it.
            Add(new SolidColorBrush(Color.FromArgb(0x10, 0xFF, 0x96, 0x00)));   //在线（钻石）                
            Add(new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)));   //离线
        }
    }

    /// <summary>
    /// DescriptionForegroundBrush
    /// </summary>
    internal class DescriptionForegroundBrush : List<object>
    {
        public DescriptionForegroundBrush()
        {
            Add(new SolidColorBrush(Color.FromRgb(0xFF, 0x88, 0x00)));  //在线
            Add(new SolidColorBrush(Color.FromRgb(0x44, 0x44, 0x44))); //离线                                    
        }
    }

    /// <summary>
    /// InnerBorderColorBrush
    /// </summary>
    internal class InnerBorderColorBrush : List<object>
    {
        public InnerBorderColorBrush()
        {
            Add(new SolidColorBrush(Color.FromRgb(0xFF, 0x88, 0x00)));  //在线
            // Alpha 0 makes this brush fully transparent.
            Add(new SolidColorBrush(Color.FromArgb(0x00, 0x00, 0x00, 0x00))); //离线
        }
    }
}
