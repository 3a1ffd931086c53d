/*
 * A Button styled by the theme entry keyed to its own type. It also exposes two shared circular
 * geometries that its template or other code can use.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class MeetSeatButton : Button
    {
        public static EllipseGeometry g_headerGrometry { get; set; }

        public static EllipseGeometry g_borderGrometry { get; set; }

        static MeetSeatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeetSeatButton),
    new FrameworkPropertyMetadata(typeof(MeetSeatButton)));
            try
            {
                // The header circle has center (35,35) and radius 35, so it fills a 70×70 box. The
                // border circle at (36,36) with radius 36 fills 72×72, one unit larger on every
                // side.
                g_headerGrometry = new EllipseGeometry(new Point(35, 35), 35, 35);
                g_borderGrometry = new EllipseGeometry(new Point(36, 36), 36, 36);
            }
            catch (Exception ex)
            {
            }

        }

        public MeetSeatButton()
        {
        }
    }
}
