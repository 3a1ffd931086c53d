/*
 * A Button styled by the theme entry keyed to its own type. It also exposes one shared circular
 * geometry for use elsewhere.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class PresenterSeatButton : Button
    {
        public static EllipseGeometry g_headerGrometry { get; set; }

        static PresenterSeatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PresenterSeatButton),
    new FrameworkPropertyMetadata(typeof(PresenterSeatButton)));
            try
            {
                // The center is (49,49) and the radius 49, so the circle fills a 98×98 box
                // starting at the origin.
                g_headerGrometry = new EllipseGeometry(new Point(49, 49), 49, 49);
            }
            catch (Exception ex)
            {
            }
        }

        public PresenterSeatButton()
        {
        }
    }
}
