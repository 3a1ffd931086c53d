/*
 * A Button subclass for a page navigation entry that holds display data as dependency properties:
 * three BitmapImage icons for the normal, hover and selected looks, a text label, a hover text
 * brush, a selected flag and a numeric id. They exist for a style or binding to read. The class
 * has no logic of its own, so selection and hover changes come only from the template or from code
 * that sets the values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.NavContainer.Ui
{
    public class PageNavRadio : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty SelectedIconProperty;
        public static readonly DependencyProperty ItemNameProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        public static readonly DependencyProperty IsCheckedProperty;
        public static readonly DependencyProperty lGameIdProperty;

        /// <summary>
        /// Registers all seven properties without metadata, so the icons, ItemName and
        /// HoverForeground default to null, IsChecked to false and lGameId to 0. It then points
        /// DefaultStyleKey at this type so that Button's own style is not used.
        /// </summary>
        static PageNavRadio()
        {
            PageNavRadio.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(PageNavRadio));
            PageNavRadio.HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(PageNavRadio));
            PageNavRadio.SelectedIconProperty = DependencyProperty.Register("SelectedIcon", typeof(BitmapImage), typeof(PageNavRadio));
            PageNavRadio.ItemNameProperty = DependencyProperty.Register("ItemName", typeof(string), typeof(PageNavRadio));
            // Typed as SolidColorBrush rather than Brush, so gradient or image brushes cannot be
            // assigned to it.
            PageNavRadio.HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(PageNavRadio));
            PageNavRadio.IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(PageNavRadio));
            PageNavRadio.lGameIdProperty = DependencyProperty.Register("lGameId", typeof(int), typeof(PageNavRadio));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PageNavRadio), new FrameworkPropertyMetadata(typeof(PageNavRadio)));
        }

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public BitmapImage SelectedIcon
        {
            get { return (BitmapImage)GetValue(SelectedIconProperty); }
            set { SetValue(SelectedIconProperty, value); }
        }

        public String ItemName
        {
            get { return (string)GetValue(ItemNameProperty); }
            set { SetValue(ItemNameProperty, value); }
        }

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        /// <summary>
        /// A plain stored flag: clicking the button does not toggle it, since nothing in this class
        /// handles Click.
        /// </summary>
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public int lGameId
        {
            get { return (int)GetValue(lGameIdProperty); }
            set { SetValue(lGameIdProperty, value); }
        }
    }
}
