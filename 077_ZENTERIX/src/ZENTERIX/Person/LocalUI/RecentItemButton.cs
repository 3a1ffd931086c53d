/*
 * Defines a Button subclass that exposes a game name and a live flag as bindable dependency
 * properties for its own default style to display.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Person.LocalUI
{
    public class RecentItemButton : Button
    {
        #region Property
        public static readonly DependencyProperty GameNameProperty = DependencyProperty.Register(
            "GameName", typeof(string), typeof(RecentItemButton));

        public string GameName
        {
            get => (string)GetValue(GameNameProperty);
            set => SetValue(GameNameProperty, value);
        }

        /// <summary>
        /// Registered without metadata, so the flag starts false and GameName starts null until
        /// they are bound or set.
        /// </summary>
        public static readonly DependencyProperty bIsLiveProperty = DependencyProperty.Register(
            "bIsLive", typeof(bool), typeof(RecentItemButton));

        public bool bIsLive
        {
            get => (bool)GetValue(bIsLiveProperty);
            set => SetValue(bIsLiveProperty, value);
        }
        #endregion

        /// <summary>
        /// Points WPF at a style keyed to this type rather than at Button's style.
        /// </summary>
        static RecentItemButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RecentItemButton),
                new FrameworkPropertyMetadata(typeof(RecentItemButton)));
        }

    }
}
