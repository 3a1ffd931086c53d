/*
 * Defines a Button that carries an Icon image as a dependency property, so a style or template can
 * bind to it, and makes WPF look up its default style under BannerButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.ViewFrame.HomePage.Ui
{
	public class BannerButton : Button
	{
		public static readonly DependencyProperty IconProperty;

		public ImageSource Icon
		{
			get
			{
				return base.GetValue(BannerButton.IconProperty) as ImageSource;
			}
			set
			{
				base.SetValue(BannerButton.IconProperty, value);
			}
		}

		static BannerButton()
		{
			IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(BannerButton));
			// Without this override, the control keeps Button's default style instead of one keyed
			// to BannerButton.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BannerButton), new FrameworkPropertyMetadata(typeof(BannerButton)));
		}
	}
}
