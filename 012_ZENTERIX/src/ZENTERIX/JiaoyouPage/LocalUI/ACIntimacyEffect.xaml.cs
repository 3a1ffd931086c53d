/*
 * Draws a short burst of small images that fly along cubic curves from a start point toward an end
 * point. The constructor loads four images from application resources, makes a 30 ms timer and,
 * once the control is loaded, calls the view model's EnterEffectAnimationHandle. SetAnimation
 * seeds twelve sprites and starts the timer. Each tick is posted to the UI thread, where it
 * advances the shared frame counter, moves every sprite, drops sprites that reach the end and asks
 * for a redraw; OnRender then paints the sprites that remain. The run stops after 100 frames or
 * once no sprites remain, and the view model is told to remove the effect for LUid.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.JiaoyouPage.ViewModel;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.LocalUI
{
    /// <summary>
    /// One sprite. pMovement is its current top-left corner, dt shapes its curve, and iSpeed is the
    /// frame count at which the curve parameter reaches 1.
    /// </summary>
    public class AnaimationImg
    {
        public Point pMovement { get; set; } = new Point(0, 0);
        public Point pStartPoint { get; set; } = new Point(0, 0);
        public Point pEndPoint { get; set; } = new Point(0, 0);
        /// <summary>
        /// Scales the start X into the first control point and the end Y into the second;
        /// SetAnimation sets it to 0.9, 1.05 or 1.2.
        /// </summary>
        public double dt { get; set; }
        /// <summary>
        /// Divides the frame counter to give the curve parameter, so a larger value makes the
        /// sprite slower; SetAnimation picks 50 to 89.
        /// </summary>
        public int iSpeed { get; set; }
        public BitmapImage bmp { get; set; }
        public double dWidth { get; set; }
        public double dHeight { get; set; }
    }

    public class ACIntimacyEffect : UserControl
    {
        private Int64 LUid { get; set; }
        private JiaoyouVM vm;
        /// <summary>
        /// Sprites keyed 0 to 11 by creation order. Entries are removed as sprites arrive, and
        /// OnRender draws whatever is left.
        /// </summary>
        private readonly Dictionary<int, AnaimationImg> _animationImgMap = new Dictionary<int, AnaimationImg>();
        public Random Rand = new Random();
        /// <summary>
        /// Frozen bitmaps keyed 0 to 3. A key that failed to load stays absent, so its sprites get
        /// a null bitmap and are not drawn.
        /// </summary>
        private readonly Dictionary<int, BitmapImage> _imgMap = new Dictionary<int, BitmapImage>();
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the tick
        /// handler posts its work to the UI thread.
        /// </summary>
        private readonly Timer _animationTimer ;
        /// <summary>
        /// Frame counter shared by all sprites; it is reset to 0 by ClearData and when a run ends.
        /// </summary>
        private int _index = 0;

        public ACIntimacyEffect()
        {
            vm= JiaoyouVM.Instance;
            InitEffectImg();
           _animationTimer = new Timer();
            _animationTimer.Interval = 30;
           _animationTimer.Elapsed += AnimationTimer_Tick;

           Loaded += ACIntimacyEffect_Loaded;
        }

        private void InitEffectImg()
        {
            try
            {   
                // Builds pack URIs for ac1.png to ac4.png under keys 0 to 3. An exception stops
                // the remaining loads but keeps the images already added.
                for (int i = 0; i < 4; i++)
                {   string filePath = string.Format("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/ACIntimacy_enter/ac{0}.png",i+1);
                    if (Uri.IsWellFormedUriString( filePath,UriKind.Absolute))
                    {
                        BitmapImage bitmapImage = new BitmapImage(new Uri(filePath));
                        // A frozen bitmap is read-only and can be used from threads other than the
                        // one that created it.
                        bitmapImage.Freeze();
                        _imgMap.Add(i, bitmapImage);
                    }
                  
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }            
        }
        /// <summary>
        /// Returns null when the key was never loaded.
        /// </summary>
        private BitmapImage GetBitmapImage(int key)
        {
            BitmapImage bitmapImage = null;
            try
            {
                if (_imgMap.ContainsKey(key))
                {
                    bitmapImage = _imgMap[key];
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return bitmapImage;
        }

        private void ACIntimacyEffect_Loaded(object sender, RoutedEventArgs e)
        {
            vm?.EnterEffectAnimationHandle();
        }

        /// <summary>
        /// Resets the frame counter, stops the timer, empties the sprites and requests a redraw, so
        /// OnRender paints nothing.
        /// </summary>
        public void ClearData()
        {
            try
            {
                _index = 0;
                _animationTimer.Stop();
                _animationImgMap.Clear();
                base.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A call made while the timer runs is ignored, so a running burst is never restarted. The
        /// twelve sprites cycle through the images: i % 4 gives 0, 1, 2, 3, 0 and so on.
        /// </summary>
        public void SetAnimation(Point pStartPos , Point pEndPos,Int64 _lUid)
        {
            try
            {
                if (_animationTimer.Enabled)
                {
                    return;
                }
                ClearData();
                LUid = _lUid;
                for (int i = 0; i < 12; i++)
                {
                    AnaimationImg animationImg = new AnaimationImg()
                    {
                        bmp = GetBitmapImage(i % 4),
                        pStartPoint = pStartPos,
                        pEndPoint = pEndPos,
                        iSpeed = Rand.Next(50, 90)
                    };
                    // Rand.Next(6, 9) yields 6, 7 or 8, giving dt values of 0.9, 1.05 or 1.2.
                    int ivalue = Rand.Next(6, 9);
                    animationImg.dt = ivalue * 0.15;
                    animationImg.dWidth = Rand.Next(16, 24);
                    // Keeps a 24:19 size ratio. Width is 16 to 23; for example, a width of 20
                    // gives a height of 20 * 19 / 24 = 15.83.
                    animationImg.dHeight = (animationImg.dWidth * 19) / 24;
                    _animationImgMap.Add(i, animationImg);
                }
                _animationTimer.Start();
            }
            catch
            {
                // On any exception, the view model removes the effect for LUid and nothing is
                // logged.
                vm?.RemoveEnterEffectAnimation(LUid);
            }
        }

        private void AnimationTimer_Tick(object? sender, ElapsedEventArgs e)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    // A run lasts at most 100 frames, which at 30 ms is about 3 seconds before
                    // dispatcher delay.
                    if (_animationImgMap.Count > 0 && _index<100)
                    {
                        foreach (var index in _animationImgMap.Keys)
                        {
                            AnaimationImg animationImg = _animationImgMap[index];
                            // For example, frame 30 with a speed of 60 gives t = 0.5. After iSpeed
                            // frames, t passes 1 and the curve continues beyond the end point.
                            double t = _index / (double)animationImg.iSpeed;
                            animationImg.pMovement = GetBezierPoint(animationImg.pStartPoint, animationImg.pEndPoint, t, animationImg.dt);
                            // A sprite ends once its X or its Y reaches or passes the end value in
                            // the decreasing direction. At frame 0 the position equals the start,
                            // so a start whose X or Y is not greater than the end's is removed at
                            // once.
                            if ((animationImg.pMovement.X <= animationImg.pEndPoint.X || animationImg.pMovement.Y <= animationImg.pEndPoint.Y))
                            {
                                if (_animationImgMap.ContainsKey(index))
                                {
                                    _animationImgMap.Remove(index, out _);
                                }
                                continue;
                            }
                            InvalidateVisual();
                        }
                        _index++;
                    }
                    else
                    {
                        // End of a run: the counter is reset, the timer stopped, a redraw
                        // requested and the view model told to remove the effect.
                        _index = 0;
                        _animationTimer.Stop();
                        InvalidateVisual();
                        vm?.RemoveEnterEffectAnimation(LUid);
                    }
                });
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }              
        }

        /// <summary>
        /// Cubic Bezier from p1 to p2 with control points (p1.X*dt, p1.Y) and (p2.X, p2.Y*dt),
        /// truncated to whole pixels. For p1 = (100,100), p2 = (0,0), dt = 1.2 and t = 0.5: px =
        /// 12.5 + 45 = 57.5, truncated to 57, and py = 12.5 + 37.5 = 50.
        /// </summary>
        private static Point GetBezierPoint(Point p1, Point p2, double t, double dt)
        {
            double t1 = 1 - t;
            int px = 0, py = 0;
            Point c1 = new Point(p1.X * dt, p1.Y);
            Point c2 = new Point(p2.X, p2.Y * dt);
            px = (int)(p1.X * t1 * t1 * t1 + 3 * c1.X * t1 * t1 * t + 3 * c2.X * t * t * t1 + p2.X * t * t * t);
            py = (int)(p1.Y * t1 * t1 * t1 + 3 * c1.Y * t1 * t1 * t + 3 * c2.Y * t * t * t1 + p2.Y * t * t * t);
            return new Point(px, py);
        }

        /// <summary>
        /// Draws each remaining sprite at pMovement with its own size and skips sprites whose
        /// bitmap is null.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            try
            {
                foreach (var index in _animationImgMap.Keys)
                {
                    AnaimationImg animationImg = _animationImgMap[index];
                    if (animationImg.bmp != null)
                    {
                        Rect rect = new Rect(animationImg.pMovement.X, animationImg.pMovement.Y, animationImg.dWidth, animationImg.dHeight);
                        dc.DrawImage(animationImg.bmp, rect);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
