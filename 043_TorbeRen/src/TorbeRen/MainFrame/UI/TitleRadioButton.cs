/*
 * Defines a Button subclass used as a checkable title tab with its own close button. Brushes and
 * IsChecked are plain dependency properties for the template to bind to, and nothing here toggles
 * IsChecked on click. After the template is applied, a part named closeBtn is wired up. Clicking
 * it raises CloseClickEvent, clears isLivingItem and passes the control's DataContext to
 * ActionClose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TorbeRen.MainFrame.UI
{
    public class TitleRadioButton : Button
    {
        static TitleRadioButton()
        {
            // Lets WPF find a default style keyed by this type, which is where the closeBtn part
            // used below comes from.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TitleRadioButton), new FrameworkPropertyMetadata(typeof(TitleRadioButton)));
        }

        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(TitleRadioButton));
        public static readonly DependencyProperty PushBackgroundProperty =
            DependencyProperty.Register("PushBackground", typeof(Brush), typeof(TitleRadioButton));
        public static readonly DependencyProperty DisableBackgroundProperty =
            DependencyProperty.Register("DisableBackground", typeof(Brush), typeof(TitleRadioButton));
        /// <summary>
        /// Declared here because the base class is Button, which has no IsChecked. It defaults to
        /// false and changes only when set from outside.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(TitleRadioButton));


        public Brush HoverBackground
        {
            get { return (Brush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }
        public Brush PushBackground
        {
            get { return (Brush)GetValue(PushBackgroundProperty); }
            set { SetValue(PushBackgroundProperty, value); }
        }
        public Brush DisableBackground
        {
            get { return (Brush)GetValue(DisableBackgroundProperty); }
            set { SetValue(DisableBackgroundProperty, value); }
        }
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }


        /// <summary>
        /// Uses the Bubble strategy, so handlers attached to the tab or to any ancestor receive the
        /// event raised from the inner close button.
        /// </summary>
        public static RoutedEvent CloseClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TitleRadioButton));

        // Provide CLR accessors for the event
        public event RoutedEventHandler CloseClick
        {
            add { AddHandler(CloseClickEvent, value); }
            remove { RemoveHandler(CloseClickEvent, value); }
        }

        /// <summary>
        /// Callback that receives the tab's DataContext when the close button is clicked. If it is
        /// left null, a close click only raises the event and clears isLivingItem.
        /// </summary>
        public static readonly DependencyProperty ActionCloseProperty =
            DependencyProperty.Register(nameof(ActionClose), typeof(Action<Object>), typeof(TitleRadioButton));

        private Button m_closeBtn;
        private TitleRadioButton m_slef;
        public Action<Object> ActionClose
        {
            get { return (Action<Object>)GetValue(ActionCloseProperty); }
            set { SetValue(ActionCloseProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            m_slef = this;
            // If the template has no Button named closeBtn, the cast yields null and no close
            // behaviour is wired.
            m_closeBtn = GetTemplateChild("closeBtn") as Button;
            if (m_closeBtn != null)
            {
                m_closeBtn.Click += M_closeBtn_Click;
            }

            base.OnApplyTemplate();
        }

        private void M_closeBtn_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                // The event is raised on the inner button, so it starts there and bubbles up
                // through this control.
                RoutedEventArgs newEventArgs = new RoutedEventArgs(TitleRadioButton.CloseClickEvent, btn);
                btn.RaiseEvent(newEventArgs);

                // Cleared after the event is raised, so CloseClick handlers still see the earlier
                // value.
                isLivingItem = false;
                m_slef.ActionClose?.Invoke(DataContext);
            }
        }

        /// <summary>
        /// Reads Visible when unset, because no other default is registered.
        /// </summary>
        public static readonly DependencyProperty CloseVisibilityProperty =
    DependencyProperty.Register("CloseVisibility", typeof(Visibility), typeof(TitleRadioButton));
        public Visibility CloseVisibility
        {
            get { return (Visibility)GetValue(CloseVisibilityProperty); }
            set { SetValue(CloseVisibilityProperty, value); }
        }

        /// <summary>
        /// Defaults to false. M_closeBtn_Click is the only code here that writes it.
        /// </summary>
        public static readonly DependencyProperty isLivingItemProperty =
    DependencyProperty.Register(nameof(isLivingItem), typeof(bool), typeof(TitleRadioButton));
        public bool isLivingItem
        {
            get { return (bool)GetValue(isLivingItemProperty); }
            set { SetValue(isLivingItemProperty, value); }
        }
    }
}
