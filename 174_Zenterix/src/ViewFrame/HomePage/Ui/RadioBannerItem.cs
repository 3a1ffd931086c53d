/*
 * Extends RadioButton with four dependency properties that a style or template can bind to: a
 * normal icon, a hover icon, a hover alignment and an image padding. The static constructor
 * registers them and points the default style key at this type, so a style keyed to
 * RadioBannerItem is used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.ViewFrame.HomePage.Ui
{
	public class RadioBannerItem : RadioButton
	{
		public static readonly DependencyProperty IconProperty;

		public static readonly DependencyProperty HoverIconProperty;

		public static readonly DependencyProperty HoverHorizAlignProperty;

		public static readonly DependencyProperty ImagePaddingProperty;

		public ImageSource Icon
		{
			get
			{
				// Returns null when no icon is set, or when the stored value is not an
				// ImageSource.
				return base.GetValue(RadioBannerItem.IconProperty) as ImageSource;
			}
			set
			{
				base.SetValue(RadioBannerItem.IconProperty, value);
			}
		}

		public ImageSource HoverIcon
		{
			get
			{
				return base.GetValue(RadioBannerItem.HoverIconProperty) as ImageSource;
			}
			set
			{
				base.SetValue(RadioBannerItem.HoverIconProperty, value);
			}
		}

		public HorizontalAlignment HoverHorizAlign
		{
			get
			{
				// Unboxing is safe because a value-type property registered without metadata
				// defaults to default(HorizontalAlignment), which is Left, and never to null.
				return (HorizontalAlignment)base.GetValue(RadioBannerItem.HoverHorizAlignProperty);
			}
			set
			{
				base.SetValue(RadioBannerItem.HoverHorizAlignProperty, value);
			}
		}

		public Thickness ImagePadding
		{
			get
			{
				// When unset, this returns a Thickness of zero on every side, the type's default.
				return (Thickness)base.GetValue(RadioBannerItem.ImagePaddingProperty);
			}
			set
			{
				base.SetValue(RadioBannerItem.ImagePaddingProperty, value);
			}
		}

		static RadioBannerItem()
		{
			RadioBannerItem.IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(RadioBannerItem));
			RadioBannerItem.HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(RadioBannerItem));
			RadioBannerItem.HoverHorizAlignProperty = DependencyProperty.Register("HoverHorizAlign", typeof(HorizontalAlignment), typeof(RadioBannerItem));
			RadioBannerItem.ImagePaddingProperty = DependencyProperty.Register("ImagePadding", typeof(Thickness), typeof(RadioBannerItem));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadioBannerItem), new FrameworkPropertyMetadata(typeof(RadioBannerItem)));
		}
	}
}
