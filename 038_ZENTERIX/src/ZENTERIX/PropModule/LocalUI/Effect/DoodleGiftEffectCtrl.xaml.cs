/*
 * Plays a single doodle gift effect. UpdateEffectItem stores the model and makes it the data
 * context. BeginAnimation fills in the sender nick, an optional avatar border and the doodle item
 * list, then runs a fade storyboard on DoodleDrawingGrid. InitItemLayout must run first, since it
 * stores the finish callback and builds the storyboard; without it BeginAnimation fades nothing
 * and no completion fires. The callback runs when the fade-out completes, or at once when
 * BeginAnimation finds no item, and errors are swallowed throughout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Zenterix.PropModule.Model.Effect;

namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>
    /// DoodleGiftEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class DoodleGiftEffectCtrl : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Cleared by AnimCompleted and Clear. While it is null, BeginAnimation only signals
        /// completion.
        /// </summary>
        private DoodleGiftEffectModel _currentPlayItem = null;
        /// <summary>
        /// Built once by CreateAnimation and reused for every play.
        /// </summary>
        private Storyboard sBoard = null;
        private Action _animFinsihCallBack;

        public DoodleGiftEffectCtrl()
        {
            // A blank model is set before InitializeComponent so XAML bindings resolve against an
            // object until UpdateEffectItem replaces it.
            this.DataContext = new DoodleGiftEffectModel();
            InitializeComponent();
        }

        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                // The callback is replaced on each call, but the storyboard is built only the
                // first time.
                _animFinsihCallBack = callBack;
                CreateAnimation();
                return this;
            }
            catch
            {
            }

            return null;
        }

        public bool BeginAnimation()
        {
            try
            {
                if (_currentPlayItem != null)
                {
                    // Reset to transparent so the grid does not show at full opacity before the
                    // fade-in starts.
                    DoodleDrawingGrid.Opacity = 0;

                    tbSender.Text = _currentPlayItem.sNick;

                    // Only levels 1 through 6 show a border; for example, level 0 or 7 collapses
                    // it.
                    if (_currentPlayItem.iNobleLevel < 1 || _currentPlayItem.iNobleLevel > 6)
                    {
                        imgAvatarBorder.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        imgAvatarBorder.Visibility = Visibility.Visible;
                        var img = GetAvatarBorderImage(_currentPlayItem.iNobleLevel, _currentPlayItem.bIsGod);
                        // A string that is not an absolute URI clears the image instead of
                        // throwing inside the BitmapImage constructor.
                        if (Uri.IsWellFormedUriString(img, UriKind.Absolute))
                        {
                            imgAvatarBorder.Source = new BitmapImage(new Uri(img));
                        }
                        else
                        {
                            imgAvatarBorder.Source = null;
                        }
                    }

                    DoodlePanel.ItemsSource = _currentPlayItem.vDoodleGifts;
                    sBoard?.Begin();
                }
                else
                {
                    // With no item there is nothing to show, so the finish callback runs at once
                    // and the method still returns true.
                    _animFinsihCallBack?.Invoke();
                }

                return true;
            }
            catch
            {
            }
            return false;
        }

        private void CreateAnimation()
        {
            try
            {
                // Guards repeated InitItemLayout calls so the Completed handler is not attached
                // twice.
                if (sBoard != null)
                {
                    return;
                }

                // Fade-in from 0 to 1 over 0.6 s, starting at once.
                DoubleAnimation anim = new DoubleAnimation();
                anim.Duration = TimeSpan.FromSeconds(0.6);
                anim.BeginTime = TimeSpan.FromSeconds(0);
                anim.From = 0;
                anim.To = 1;
                Storyboard.SetTargetProperty(anim, new PropertyPath("Opacity", new object[0]));
                Storyboard.SetTarget(anim, DoodleDrawingGrid);

                // Fade-out starts at 3.6 s and lasts 0.6 s, so the grid is fully shown from 0.6 s
                // to 3.6 s and a play lasts 4.2 s.
                DoubleAnimation anim2 = new DoubleAnimation();
                anim2.Duration = TimeSpan.FromSeconds(0.6);
                anim2.BeginTime = TimeSpan.FromSeconds(3.6);
                anim2.From = 1;
                anim2.To = 0;

                // Only the fade-out's completion ends the play.
                anim2.Completed += AnimCompleted;

                Storyboard.SetTargetProperty(anim2, new PropertyPath("Opacity", new object[0]));
                Storyboard.SetTarget(anim2, DoodleDrawingGrid);

                sBoard = new Storyboard();
                sBoard.Children.Add(anim);
                sBoard.Children.Add(anim2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the storyboard and drops the item, so a repeated BeginAnimation signals completion
        /// at once, then calls the finish callback.
        /// </summary>
        private void AnimCompleted(object sender, EventArgs e)
        {
            try
            {
                sBoard?.Stop();
                _currentPlayItem = null;
                _animFinsihCallBack?.Invoke();
            }
            catch
            {
            }
        }

        public void UpdateEffectItem(DoodleGiftEffectModel item)
        {
            try
            {
                _currentPlayItem = item;
                // Replacing DataContext lets XAML bindings pick up the new model; the play itself
                // waits for BeginAnimation.
                this.DataContext = _currentPlayItem;
            }
            catch
            {
            }
        }

        public void Clear()
        {
            try
            {
                // A running storyboard is left running, so its completion still calls the finish
                // callback.
                _currentPlayItem = null;
                InvalidateVisual();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a pack URI to a PNG named after the level, for example level 3 gives
        /// .../AvatarBorder/3.png. bIsGod overrides the level with a fixed file name.
        /// </summary>
        private string GetAvatarBorderImage(int iLevel, bool bIsGod)
        {
            try
            {
                string strImg = iLevel.ToString();
                if (bIsGod)
                {
                    strImg = "chaoshen";
                }

                return "pack://application:,,,/Zenterix.PropModule;Component/Resources/GiftEffect/AvatarBorder/" + strImg + ".png";
            }
            catch
            {
            }
            return "";
        }
    }
}
