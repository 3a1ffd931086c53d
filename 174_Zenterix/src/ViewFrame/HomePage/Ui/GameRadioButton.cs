/*
 * A RadioButton whose only change is that its default style is looked up under GameRadioButton
 * instead of RadioButton.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePage.Ui
{
	public class GameRadioButton : RadioButton
	{
		static GameRadioButton()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GameRadioButton), new FrameworkPropertyMetadata(typeof(GameRadioButton)));
		}
	}
}
