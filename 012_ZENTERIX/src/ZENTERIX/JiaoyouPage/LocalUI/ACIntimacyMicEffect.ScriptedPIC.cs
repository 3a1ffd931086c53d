/*
 * Draws a looping frame animation that fills the control while IsMicEffect is true. When the
 * effect turns on, the control subscribes EffectAnimTimer to the shared MicEffectTimeMgr and
 * starts it. On each tick it moves _imageIndex forward, wrapping at the frame count from the
 * shared MicEffectResourceFactory, and asks for a redraw. OnRender then draws the frame at that
 * index stretched to the control's size. Loaded re-applies the current state, and Unloaded or the
 * finalizer detach from the timer. The _running flag keeps the start and subscribe steps, and the
 * stop and unsubscribe steps, paired.
 */
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class ACIntimacyMicEffect : UserControl
    {
        public static readonly DependencyProperty IsMicEffectProperty;

        public bool IsMicEffect
        {
            get{return (bool)GetValue(IsMicEffectProperty);}
            set{SetValue(IsMicEffectProperty, value);}
        }

        static ACIntimacyMicEffect()
        {
            // The property defaults to false. Its change callback sends every toggle through
            // DoEffectStageChange, so setting the property is what starts or stops the animation.
            IsMicEffectProperty =
            DependencyProperty.Register("IsMicEffect",
            typeof(bool), typeof(ACIntimacyMicEffect),
            new PropertyMetadata(false, new PropertyChangedCallback(OnIsMicEffectPropertyChange)));
            // Makes the theme style keyed by this type supply the control's default look.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ACIntimacyMicEffect), new FrameworkPropertyMetadata(typeof(ACIntimacyMicEffect)));
        }
        #region 实例

        public ACIntimacyMicEffect()
        {
            // If the control was unloaded while IsMicEffect stayed true, this restarts the
            // animation when it is loaded again.
            Loaded += (s, e) => DoEffectStageChange();
            // Stops and unsubscribes without changing IsMicEffect or _imageIndex. A later Loaded
            // therefore resumes from the same frame.
            Unloaded += (s, e) =>
            {
                if (_running)
                {
                    _running = false;
                    _timeMgr.Stop();
                    _timeMgr.InvokeEffectAmiTime -= EffectAnimTimer;
                }
            };
        }

        #endregion

        #region 方法
        /// <summary>
        /// Repeats the Unloaded cleanup for the case where the instance is finalized while still
        /// subscribed.
        /// </summary>
        ~ACIntimacyMicEffect()
        {
            if (_running)
            {
                _running = false;
                _timeMgr.Stop();
                _timeMgr.InvokeEffectAmiTime -= EffectAnimTimer;
            }
        }
        private static void OnIsMicEffectPropertyChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ACIntimacyMicEffect sc = d as ACIntimacyMicEffect;
            if (sc != null)
            {
                sc.DoEffectStageChange();
            }
        }

        /// <summary>
        /// Each branch acts only on a real change of state. Without the _running check, setting
        /// true twice would add EffectAnimTimer to the event twice and double the frame rate.
        /// </summary>
        private void DoEffectStageChange()
        {
            if(IsMicEffect)
            {
                if(!_running)
                {
                    _running = true;
                    _timeMgr.Start();
                    _timeMgr.InvokeEffectAmiTime += EffectAnimTimer;
                }

            }
            else
            {
                if (_running)
                {
                    _running = false;
                    _timeMgr.Stop();
                    _timeMgr.InvokeEffectAmiTime -= EffectAnimTimer;
                    // The index is reset and the control redrawn, so the next start begins at
                    // frame 0.
                    _imageIndex = 0;
                    InvalidateVisual();
                }
            }
        }

        private void EffectAnimTimer(object sender)
        {
            // The increment and the redraw run inside the callback given to Helper.InvokeOnUIAsync
            // rather than directly in the timer handler.
            Helper.InvokeOnUIAsync(() =>
            {
                _imageIndex ++;
                // Wraps at the factory's frame count. With 77 frames, index 76 becomes 77 and 77 %
                // 77 gives 0, so the loop restarts.
                _imageIndex = _imageIndex % _resMgr.GetSourceResourceCount();
                InvalidateVisual();
            });
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            try
            {
                // Until the factory has finished loading, and for any index it holds no frame for,
                // this is null and nothing is drawn.
                var image = _resMgr.GetImageSource(_imageIndex);
                if (image != null)
                {
                    // The frame is scaled to ActualWidth by ActualHeight, so the control's layout
                    // size sets the size of the animation.
                    dc.DrawImage(image, new Rect(0, 0, ActualWidth, ActualHeight));
                }
            }
            catch (Exception ex)
            {
                // Render errors are only logged. Base rendering has already been done.
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Both are process-wide singletons that every instance of this control shares.
        /// </summary>
        private readonly MicEffectTimeMgr _timeMgr = MicEffectTimeMgr.Instance;
        private readonly MicEffectResourceFactory _resMgr = MicEffectResourceFactory.Instance;
        private int _imageIndex = 0;
        /// <summary>
        /// Records whether this instance is currently subscribed to the timer.
        /// </summary>
        private bool _running = false;
    }
}
