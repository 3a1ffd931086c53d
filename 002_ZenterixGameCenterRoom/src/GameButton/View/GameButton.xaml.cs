/*
 * A button that shows or hides three template parts (the text, the progress text and the root
 * border) according to its ButtonType. While a downloading button is hovered, it shows the text
 * with a clip rectangle sized to the progress. Mouse and type-change handlers are attached on
 * Loaded and detached on Unloaded. ButtonTypeChangedHandle runs from both Loaded and
 * OnApplyTemplate because the parts can only be found once the template is applied; it caches them
 * and does nothing until all three exist. A BlackMask border shows while the left button is down
 * and hides on release or on leaving a downloading button.
 */
using Zenterix.GameCenterRoom.GameButton.UI;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Zenterix.GameCenterRoom.GameButton.View
{
    /// <summary>
    /// GameButton.xaml 根据按钮下载状态动态改变按钮UI
    /// </summary>
    public partial class GameButton : UI.GameBaseButton
    {
        /// <summary>
        /// Looked up from the template on first use and cached; if the template has no BlackMask,
        /// the mouse handlers leave the visuals alone.
        /// </summary>
        private Border BlackMask;

        /// <summary>
        /// Template parts cached by ButtonTypeChangedHandle once found; each stays null until the
        /// template supplies it.
        /// </summary>
        private TextBlock tb = null;
        private TextBlock progressTb = null;
        private Border brRoot = null;

        public GameButton()
        {
            InitializeComponent();
            Loaded += GameButton_Loaded;
            Unloaded += GameButton_Unloaded;
        }

        private void GameButton_Unloaded(object sender, RoutedEventArgs e)
        {
            MouseLeave -= GameButton_MouseLeave;
            MouseEnter -= GameButton_MouseEnter;
            // Detaching here balances the subscriptions made in Loaded.
            OnButtonTypeChanged -= ButtonTypeChangedHandle;
        }

        private void GameButton_Loaded(object sender, RoutedEventArgs e)
        {
            MouseLeave += GameButton_MouseLeave;
            MouseEnter += GameButton_MouseEnter;
            OnButtonTypeChanged += ButtonTypeChangedHandle;
            if (Name == "GameBtn")
            {
                LogHelper.LogInfo($"GameBtn GameButton_Loaded:{ButtonType}");
            }
            // Old and new are both the current type, and the handler reads only newValue, so this
            // reapplies the current state.
            ButtonTypeChangedHandle(ButtonType, ButtonType);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (Name == "GameBtn")
            {
                LogHelper.LogInfo($"GameBtn OnApplyTemplate:{ButtonType}");
            }

            // If the template is applied after Loaded, this call is the one that finds the parts
            // and updates the visibility.
            ButtonTypeChangedHandle(ButtonType, ButtonType);
        }

        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (BlackMask == null)
                BlackMask = (Border)Template.FindName("BlackMask", this);
            if (BlackMask == null)
                return;
            BlackMask.Visibility = Visibility.Collapsed;
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (BlackMask == null)
                BlackMask = (Border)Template.FindName("BlackMask", this);
            if (BlackMask == null)
                return;
            BlackMask.Visibility = Visibility.Visible;
        }

        private void GameButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            GameButton btn = sender as GameButton;
            if (btn != null)
                if (btn.ButtonType == ButtonType.download)
                {
                    btn.bButtonHover = true;
                    var progress = UI.GameBaseButton.LimitProgress(btn.DownloadProgress);
                    // Example: progress 40 on a 200-pixel-wide button gives a clip rectangle 80
                    // wide and full height.
                    btn.ClipRect = new RectangleGeometry(new Rect(0, 0, btn.ActualWidth * progress / 100, btn.ActualHeight));
                    // Calls the handler directly with hoverDownload, so the text shows and the
                    // progress hides while ButtonType itself stays download.
                    ButtonTypeChangedHandle(UI.ButtonType.normal, UI.ButtonType.hoverDownload);
                    return;
                }
        }

        private void GameButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            GameButton btn = sender as GameButton;
            if (btn != null)
                if (btn.ButtonType == ButtonType.download)
                {

                    btn.bButtonHover = false;
                    if (BlackMask == null)
                        BlackMask = (Border)btn.Template.FindName("BlackMask", btn);
                    if (BlackMask == null)
                        return;
                    // Hides the mask in case the mouse left while the button was still held down.
                    BlackMask.Visibility = Visibility.Collapsed;
                    // Restores the download layout; the type itself never changed on hover.
                    ButtonTypeChangedHandle(UI.ButtonType.normal, UI.ButtonType.download);
                }
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private void ButtonTypeChangedHandle(UI.ButtonType oldValue, UI.ButtonType newValue)
        {
            if (Name == "GameBtn")
            {
                LogHelper.LogInfo($"GameBtn ButtonTypeChangedHandle:{ButtonType}");
            }

            if (tb == null)
            {
                tb = (TextBlock)Template.FindName("tb", this);
            }

            if (progressTb == null)
            {
                progressTb = (TextBlock)Template.FindName("progress", this);
            }

            if (brRoot == null)
            {
                brRoot = (Border)Template.FindName("brRoot", this);
            }

            // With any part missing nothing changes; lookups for the missing ones are retried on
            // the next call.
            if (tb == null || progressTb == null || brRoot == null)
            {
                return;
            }


            // normal and hoverDownload give the same layout; any other value changes nothing.
            if (newValue == UI.ButtonType.normal)   //普通 未下载
            {
                tb.Visibility = Visibility.Visible;
                brRoot.Visibility = System.Windows.Visibility.Visible;
                progressTb.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }

            if (newValue == UI.ButtonType.download)  //下载中
            {
                tb.Visibility = Visibility.Collapsed;
                brRoot.Visibility = System.Windows.Visibility.Visible;
                progressTb.Visibility = System.Windows.Visibility.Visible;
                return;
            }

            if (newValue == UI.ButtonType.hoverDownload)   //鼠标停留在下载中浮动按钮上
            {
                tb.Visibility = Visibility.Visible;
                brRoot.Visibility = System.Windows.Visibility.Visible;
                progressTb.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }


        }
    }
}
