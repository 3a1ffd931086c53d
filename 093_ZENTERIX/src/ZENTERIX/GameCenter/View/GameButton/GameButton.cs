/*
 * A WPF button that shows or hides named parts of its template to match its ButtonType, and shows
 * a dark mask while the left mouse button is held down. Template parts are found by name on first
 * use and kept in fields. Every visibility change goes through ButtonTypeChangedHandle, which does
 * nothing until all three of its parts are found. Handlers are added on Loaded and removed on
 * Unloaded. The current type is reapplied both on Loaded and after the template is applied.
 */
using Zenterix.GameCenter.View.GameButton.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace Zenterix.GameCenter.View.GameButton
{
    public partial class GameButton : GameBaseButton
    {
        /// <summary>
        /// Stays null until a template part named "BlackMask" is found; once found it is reused.
        /// </summary>
        private Border BlackMask;
        private TextBlock tb, progressTb;
        private Border brRoot;

        public GameButton()
        {
            InitializeComponent();
            Loaded += GameButton_Loaded;
            Unloaded += GameButton_Unloaded;
        }

        /// <summary>
        /// Removes exactly the three handlers that Loaded adds, so a control that is loaded again
        /// gets only one copy of each.
        /// </summary>
        private void GameButton_Unloaded(object sender, RoutedEventArgs e)
        {
            MouseLeave -= GameButton_MouseLeave;
            MouseEnter -= GameButton_MouseEnter;
            OnButtonTypeChanged -= ButtonTypeChangedHandle;
        }

        private void GameButton_Loaded(object sender, RoutedEventArgs e)
        {
            MouseLeave += GameButton_MouseLeave;
            MouseEnter += GameButton_MouseEnter;
            OnButtonTypeChanged += ButtonTypeChangedHandle;
            if (this.Name == "GameBtn")
            {
                LogHelper.LogInfo(string.Format("GameBtn GameButton_Loaded:{0}", this.ButtonType));
            }
            // Passing the current type as both arguments reapplies its visibility; the handler
            // never reads oldValue.
            ButtonTypeChangedHandle(this.ButtonType, this.ButtonType);
        }

        /// <summary>
        /// The part lookups need the template, so reapplying here covers a template that is applied
        /// after Loaded has already run.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            if (this.Name == "GameBtn")
            {
                LogHelper.LogInfo(string.Format("GameBtn OnApplyTemplate:{0}", this.ButtonType));
            }
            ButtonTypeChangedHandle(this.ButtonType, this.ButtonType);
        }

        /// <summary>
        /// Hides the mask shown on mouse down; if the template has no BlackMask, the release does
        /// nothing.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (BlackMask == null)
            {
                BlackMask = (Border)Template.FindName("BlackMask", this);
            }

            if (BlackMask == null)
            {
                return;
            }

            BlackMask.Visibility = Visibility.Hidden;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            if (BlackMask == null)
            {
                BlackMask = (Border)Template.FindName("BlackMask", this);
            }

            if (BlackMask == null)
            {
                return;
            }

            BlackMask.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Only a button in the download state reacts to hover.
        /// </summary>
        private void GameButton_MouseEnter(object sender, MouseEventArgs e)
        {
            GameButton gameButton = sender as GameButton;
            if (gameButton != null && gameButton.ButtonType == ButtonType.download)
            {
                gameButton.bButtonHover = true;
                double progress = LimitProgress(gameButton.DownloadProgress);
                // For example, an ActualWidth of 200 and a limited progress of 40 give a clip 80
                // wide and the full height.
                gameButton.ClipRect = new RectangleGeometry(new Rect(0, 0, gameButton.ActualWidth * progress / 100, gameButton.ActualHeight));
                // ButtonType itself stays download, so only the visibility changes, and
                // MouseLeave's download check still matches afterwards.
                ButtonTypeChangedHandle(ButtonType.normal, ButtonType.hoverDownload);
            }
        }

        private void GameButton_MouseLeave(object sender, MouseEventArgs e)
        {
            GameButton gameButton = sender as GameButton;
            if (gameButton != null && gameButton.ButtonType == ButtonType.download)
            {
                gameButton.bButtonHover = false;

                if (BlackMask == null)
                {
                    BlackMask = (Border)gameButton.Template.FindName("BlackMask", gameButton);
                }

                if (BlackMask == null)
                {
                    return;
                }

                BlackMask.Visibility = Visibility.Hidden;
                // Restores the download layout, hiding the label and showing the progress text
                // again.
                ButtonTypeChangedHandle(ButtonType.normal, ButtonType.download);
            }
        }

        private void ButtonTypeChangedHandle(ButtonType oldValue, ButtonType newValue)
        {
            if (this.Name == "GameBtn") {
                LogHelper.LogInfo(string.Format("GameBtn ButtonTypeChangedHandle:{0}", this.ButtonType));
            }
            if (this.tb == null) {
                this.tb = (TextBlock)Template.FindName("tb", this);
            }

            if (this.progressTb == null) {
                this.progressTb = (TextBlock)this.Template.FindName("progress", this);
            }

            if (this.brRoot == null) {
                this.brRoot = (Border)this.Template.FindName("brRoot", this);
            }

            // If any of the three parts is missing, nothing changes; the next call tries the
            // lookups again.
            if (this.tb == null || this.progressTb == null || this.brRoot == null) {
                return;
            }

            // Any ButtonType other than these three leaves the current visibilities as they are.
            if (newValue == ButtonType.normal) {
                this.tb.Visibility = Visibility.Visible;
                this.brRoot.Visibility = Visibility.Visible;
                this.progressTb.Visibility = Visibility.Hidden;
            }
            else if (newValue == ButtonType.download) {
                this.tb.Visibility = Visibility.Hidden;
                this.brRoot.Visibility = Visibility.Visible;
                this.progressTb.Visibility = Visibility.Visible;
            }
            else if (newValue == ButtonType.hoverDownload) {
                this.tb.Visibility = Visibility.Visible;
                this.brRoot.Visibility = Visibility.Visible;
                this.progressTb.Visibility = Visibility.Hidden;
            }
        }
    }
}
