/*
 * Holds the state of one animated image and computes its values at each step: delay, step size and
 * run length, begin and end position, size and alpha, optional cubic Bezier control points,
 * rotation, and an optional downscaled copy used for a blurred look. Callers configure it with the
 * set* methods and then call nextTick repeatedly. nextTick advances _curTick by _tickRefresh and
 * turns elapsed run time into the 0..1 progress _curProcess. All easing functions and getCur*
 * getters read only that progress, so they reflect the last nextTick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.ExpressLotteryView
{
    public class rcAnimationBase : ViewModelBase
    {
        /// <summary>
        /// getCurFrame selects these by integer value; AlgoithmTypeEnd, like any unlisted value,
        /// falls to its linear default.
        /// </summary>
        public enum AimationAlgorithmType
        {
            LinerAlgorithm,  //匀速
            QuadEaseIn,		//Quadratic easing in - accelerating from zero velocity
            QuadEaseOut,      //Quadratic easing out - decelerating to zero velocity
            ExpoEaseIn, 	//Exponential easing in - accelerating from zero velocity
            ExpoEaseOut,      //Exponential easing out - decelerating to zero velocity
            JumpAlgorithm,    //弹跳算法 
            SineEaseIn,
            SineEaseOut,
            CircEaseIn,
            CircEaseOut,
            AlgoithmTypeEnd
        };

        private long _Id = 0;
        public long Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // MvvmLight's Set assigns the field and raises PropertyChanged only when the value
                // differs; false disables the Messenger broadcast. Every property here uses this
                // same call, while the set* methods write backing fields directly and raise no
                // notification.
                base.Set("Id", ref _Id, value, false);
            }
        }

        public string sImgPath
        {
            get
            {
                return this._sImgPath;
            }
            set
            {
                base.Set("sImgPath", ref _sImgPath, value, false);
            }
        }

        private string _sImgPath = " ";

        private int _curDelayTick = 0;
        public int curDelayTick
        {
            get
            {
                return this._curDelayTick;
            }
            set
            {
                base.Set("curDelayTick", ref _curDelayTick, value, false);
            }
        }

        /// <summary>
        /// Each nextTick adds this step to _curTick. With the defaults 30 and 5000 and no delay,
        /// 167 calls reach the end: the last call overshoots to 5010 and is clamped to progress
        /// 1.0.
        /// </summary>
        private int _tickRefresh = 30;
        public int tickRefresh
        {
            get
            {
                return _tickRefresh;
            }
            set
            {
                base.Set("tickRefresh", ref _tickRefresh, value, false);
            }
        }

        /// <summary>
        /// Run length, in the same units as _tickRefresh; progress is elapsed run time divided by
        /// this value.
        /// </summary>
        private int _tickAmout = 5000;
        public int tickAmout
        {
            get
            {
                return this._tickAmout;
            }
            set
            {
                base.Set("tickAmout", ref _tickAmout, value, false);
            }
        }

        /// <summary>
        /// The public field and the isFuzzy property share the same state, but writing the field
        /// directly skips the change notification.
        /// </summary>
        public bool   _isFuzzy = false;
        public bool _isUseClipping = false;
        public bool isFuzzy
        {
            get
            {
                return this._isFuzzy;
            }
            set
            {
                base.Set("isFuzzy", ref _isFuzzy, value, false);
            }
        }

        /// <summary>
        /// The copying constructor shares these image references rather than duplicating the
        /// bitmaps.
        /// </summary>
        public BitmapSource _imgNormal = null;
        public List<BitmapSource> _imgList = null;
        private WriteableBitmap imageFuzzy = null;
        public BitmapSource _imageRotate = null;

        /// <summary>
        /// _curTick counts from 0 and includes the delay, and _curProcess is the 0..1 progress that
        /// all interpolation reads.
        /// </summary>
        public int _curFrame = 0;
        public int _curTick = 0;
        public double _curProcess = 0;
        public bool _isRotate = false;
        /// <summary>
        /// Chooses the getCurRotate branch: degrees per step when true, whole turns per _frameAmout
        /// when false.
        /// </summary>
        public bool _isUserRotateSpeedUp = false;
        public double _rotateSpeed = 0;

        private System.Windows.Point _begPoint = new System.Windows.Point(0.0f, 0.0f);
        private System.Windows.Point _endPoint = new System.Windows.Point(0.0f, 0.0f);
        private System.Windows.Size _begSize = new System.Windows.Size(0.0f, 0.0f);
        private System.Windows.Size _endSize =new System.Windows.Size(0.0f, 0.0f);

        /// <summary>
        /// This value is stored and returned through IsUseClip and getClipRect; no interpolation in
        /// this class reads it.
        /// </summary>
        public System.Windows.Rect _clipRect = new System.Windows.Rect(0.0f,0.0f, 0.0f, 0.0f);

        public System.Windows.Point begPoint
        {
            get
            {
                return this._begPoint;
            }
            set
            {
                base.Set("begPoint", ref _begPoint, value, false);
            }
        }

        public System.Windows.Point endPoint
        {
            get
            {
                return this._endPoint;
            }
            set
            {
                base.Set("endPoint", ref _endPoint, value, false);
            }
        }

        public System.Windows.Size begSize
        {
            get
            {
                return this._begSize;
            }
            set
            {
                base.Set("begSize", ref _begSize, value, false);
            }
        }

        public System.Windows.Size endSize
        {
            get
            {
                return this._endSize;
            }
            set
            {
                base.Set("endSize", ref _endSize, value, false);
            }
        }

        public System.Windows.Point _bezierPoint1 = new System.Windows.Point(0.0f, 0.0f);
        public System.Windows.Point _bezierPoint2 = new System.Windows.Point(0.0f, 0.0f);

        public bool _isBezierRun = false;

        public int _alphaBeg = 255;
        public int _alphaEnd = 255;

        /// <summary>
        /// Divisor in the rotation-count branch of getCurRotate.
        /// </summary>
        public int _frameAmout = 1000;

        /// <summary>
        /// Easing kind that getCurPoint passes to getCurFrame; size and alpha always interpolate
        /// linearly.
        /// </summary>
        public int _pathAnimationType = 0;

        public int _rotateCount = 1;

        public WriteableBitmap ImageFuzzy
        {
            get { return imageFuzzy; }
            set { imageFuzzy = value; }
        }

        /// <summary>
        /// Copies configuration and progress, so the new object continues from the same tick.
        /// Bitmaps and the frame list are the same objects as in t, and t itself is never
        /// reassigned despite the ref.
        /// </summary>
        public rcAnimationBase(ref rcAnimationBase t)
        {
            this.Id = t.Id;
            this.sImgPath = t.sImgPath;
            this.curDelayTick = t.curDelayTick; 
            this.tickRefresh = t.tickRefresh;
            this.tickAmout = t.tickAmout;
            this.isFuzzy = t.isFuzzy;
            this.begPoint = t.begPoint;
            this.endPoint = t.endPoint;
            this.begSize = t.begSize;
            this.endSize = t.endSize;

            this._isUseClipping = t._isUseClipping;
            this._clipRect = t._clipRect;

            this._imgNormal = t._imgNormal;
            this._imgList = t._imgList;
            this.imageFuzzy = t.imageFuzzy;
            this._imageRotate = t._imageRotate;

            this._bezierPoint1 = t._bezierPoint1;
            this._bezierPoint2 = t._bezierPoint2;
            this._alphaBeg = t._alphaBeg;
            this._alphaEnd = t._alphaEnd;

            this._frameAmout = t._frameAmout;

            this._curFrame = t._curFrame;
            this._curTick= t._curTick;
            this._curProcess = t._curProcess;
            this._isRotate = t._isRotate;
            this._isUserRotateSpeedUp = t._isUserRotateSpeedUp;
            this._rotateSpeed = t._rotateSpeed;

            this._rotateCount = t._rotateCount;

            this._isBezierRun = t._isBezierRun;

            this._pathAnimationType = t._pathAnimationType;

            this.ImageFuzzy = t.ImageFuzzy;
       }

        public rcAnimationBase()
        {

        }
        
        //设置动画刷新周期
        public void setTimeInfo(int tickAmout,int tickRefresh, int curDelayTick=0)
        {
            // _curFrame is reset here but _curTick and _curProcess are not, so an animation that
            // has already advanced keeps its position.
            this._tickAmout = tickAmout;
            this._curDelayTick = curDelayTick;
            this._tickRefresh = tickRefresh;
            this._curFrame = 0;
        }

        public void setTimeType(int type)
        {
            this._pathAnimationType = type;
        }

        public void setTickAmout(int tickAmout)
        {
            this._tickAmout = tickAmout;
        }

        public void setFrameAmout(int frameAmout)
        {
            this._frameAmout = frameAmout;
        }

        //不建议使用，该功能小数计算有偏差
        //每个刷新周期转的角度，正数顺时针，负数逆时针
        public void setRotateSpeed(double rotateSpeed)
        {
            // Each of setRotateSpeed and setRotateCount sets _isUserRotateSpeedUp, so whichever is
            // called last decides how getCurRotate works.
            this._isUserRotateSpeedUp = true;
            this._rotateSpeed = rotateSpeed;
        }

        public float getRotateSpeed()
        {
            return (float)this._rotateSpeed;
        }

        //每周期内转的周数，正数顺时针，负数逆时针
        public void setRotateCount(int rotateCount)
        {
            this._isUserRotateSpeedUp = false;
            this._rotateCount = rotateCount;
        }

        public int getRotateCount()
        {
            return this._rotateCount;
        }

        public void setFrameCount(int frameCount)
        {
            this._frameAmout = frameCount;
        }

        public int getShowTickTime()
        {
            return this._tickAmout;
        }

        public int getFrameCount()
        {
            return this._frameAmout;
        }


        public void setImagePath(string imgPath, bool bIsFuzzy=false)
        {
            // The path is stored before the Uri is built, and new Uri throws on a relative path,
            // leaving the old image in place. With bIsFuzzy false, ImageFuzzy keeps its previous
            // value.
            this._sImgPath = imgPath;
 
            BitmapImage img = new BitmapImage(new Uri(imgPath));
            this._imgNormal = img;

            this.isFuzzy = bIsFuzzy;
            if(this.isFuzzy)
            {
                this.ImageFuzzy = this.CreateFuzzyBitmap();
            }
        }

        public void setImageNormal(BitmapSource img, bool bIsFuzzy = false)
        {
            // A null image leaves every field unchanged.
            if(null == img)
            {
                return;
            }

            this._sImgPath = "";
            this._imgNormal = img;

            this.isFuzzy = bIsFuzzy;
            if (this.isFuzzy)
            {
                this.ImageFuzzy = this.CreateFuzzyBitmap();
            }
        }

        //是否启用裁剪
        public void setUseClip(bool isUser)
        {
            this._isUseClipping = isUser;
        }

        public bool IsUseClip()
        {
            return this._isUseClipping;
        }

        //设置裁剪区域
        public void setClipRect(System.Windows.Point begPoint,System.Windows.Point endPoint)
        {
            // A Rect built from two points spans both corners, so their order does not matter.
            this._clipRect = new Rect(begPoint, endPoint);
        }

        //取得裁剪区域
        public Rect getClipRect()
        {
            return this._clipRect;
        }

        //生成模糊效果
        private WriteableBitmap CreateFuzzyBitmap()
        {
            // Renders the source into a target one fifth its pixel size and copies the pixels into
            // a WriteableBitmap; the blur appears when this small copy is drawn at full size, as
            // CreateRoundBitmap does. For a 500x300 image the target is 100x60, with 24000 bytes.
            // Any exception is swallowed and bmp is returned as it stands, possibly null.
            WriteableBitmap bmp = null;
            try
            {
                Rect srcRect = new Rect(0, 0, this._imgNormal.PixelWidth / 5, this._imgNormal.PixelHeight / 5);

                bmp = new WriteableBitmap((int)srcRect.Width, (int)srcRect.Height, 96d, 96d, PixelFormats.Pbgra32, null);
                byte[] imageData = new byte[(int)srcRect.Width * (int)srcRect.Height * 4];

                DrawingVisual drawVsual = new DrawingVisual();
                var drawVsualContext = drawVsual.RenderOpen();

                drawVsualContext.DrawImage(this._imgNormal,srcRect);
                drawVsualContext.Close();

                var renderTarget = new RenderTargetBitmap((int)srcRect.Width, (int)srcRect.Height, 96d, 96d, PixelFormats.Pbgra32);
                renderTarget.Render(drawVsual);

                // Bytes per row, rounded up to whole bytes; 100 pixels at 32 bits give (3200+7)/8
                // = 400.
                int stride = (renderTarget.PixelWidth * renderTarget.Format.BitsPerPixel + 7) / 8;
                renderTarget.CopyPixels(imageData, stride, 0);

                renderTarget.Freeze();

                bmp.Lock();

                Int32Rect sourceRect = new Int32Rect(0, 0, (int)srcRect.Width, (int)srcRect.Height);
                bmp.WritePixels(sourceRect, imageData, stride, 0);
                bmp.AddDirtyRect(sourceRect);

                bmp.Unlock();
            }
            catch (Exception e)
            {

            }

            return bmp;
        }

        //生成旋转效果
        private WriteableBitmap CreateRoundBitmap()
        {
            // Uses the same render-and-copy path at full pixel size, with the drawing rotated
            // about its centre by getCurRotate degrees. Corners rotated outside the original
            // bounds are cut off. When isFuzzy is set, the small fuzzy copy is stretched to full
            // size instead of the normal image.
            WriteableBitmap bmp = null;
            try
            {
                Rect srcRect = new Rect(0, 0, this._imgNormal.PixelWidth, this._imgNormal.PixelHeight);

                bmp = new WriteableBitmap((int)srcRect.Width, (int)srcRect.Height, 96d, 96d, PixelFormats.Pbgra32, null);
                byte[] imageData = new byte[(int)srcRect.Width * (int)srcRect.Height * 4];

                DrawingVisual drawVsual = new DrawingVisual();
                var drawVsualContext = drawVsual.RenderOpen();
                RotateTransform t = new RotateTransform(getCurRotate(), srcRect.Width / 2, srcRect.Height / 2);
                drawVsualContext.PushTransform(t);

                if(this.isFuzzy)
                {
                    drawVsualContext.DrawImage(this.imageFuzzy, srcRect);
                }
                else
                {
                    drawVsualContext.DrawImage(this._imgNormal, srcRect);
                }

                drawVsualContext.Close();
                drawVsualContext = null;

                var renderTarget = new RenderTargetBitmap((int)srcRect.Width, (int)srcRect.Height, 96d, 96d, PixelFormats.Pbgra32);
                renderTarget.Render(drawVsual);

                int stride = (renderTarget.PixelWidth * renderTarget.Format.BitsPerPixel + 7) / 8;
                renderTarget.CopyPixels(imageData, stride, 0);

                renderTarget.Freeze();

                bmp.Lock();

                Int32Rect sourceRect = new Int32Rect(0, 0, (int)srcRect.Width, (int)srcRect.Height);
                bmp.WritePixels(sourceRect, imageData, stride, 0);
                bmp.AddDirtyRect(sourceRect);

                bmp.Unlock();
            }
            catch (Exception e)
            {

            }

            return bmp;
        }

        public string imagePath()
        {
            return this._sImgPath;
        }

        public void setRotate(bool rotate)
        {
            this._isRotate = rotate;
        }

        public bool rotate()
        {
            return this._isRotate;
        }

        public void setBezierRun(bool run)
        {
            this._isBezierRun = run;
        }

        /// <summary>
        /// Setting control points also turns Bezier mode on; setBezierRun can switch it off while
        /// keeping the points.
        /// </summary>
        public void setBezierPoint(System.Windows.Point bezierPoint1, System.Windows.Point bezierPoint2)
        {
            this._isBezierRun = true;
            this._bezierPoint1 = bezierPoint1;
            this._bezierPoint2 = bezierPoint2;
        }

        public void setSizeChange(System.Windows.Size begSize, System.Windows.Size endSize)
        {
            this._begSize = begSize;
            this._endSize = endSize;
        }

        public void setPointChange(System.Windows.Point begPoint, System.Windows.Point endPoint)
        {
            this._begPoint = begPoint;
            this._endPoint = endPoint;
        }


        //int类型更低效率(0-255)
        public void setAlphaChange(int begAlpha, int endAlpha)
        {
            // Both values are clamped into 0..255; for example, 300 becomes 255 and -20 becomes 0.
            this._alphaBeg = Math.Max(Math.Min(begAlpha, 255), 0);
            this._alphaEnd = Math.Max(Math.Min(endAlpha, 255), 0);
        }

#region PathFun
   
        /// <summary>
        /// Each function maps the progress p in 0..1 onto from..to. With from 10 and to 20 at p
        /// 0.5, linear gives 15 and QuadEaseIn gives 12.5.
        /// </summary>
        private double LinerAlgorithmFun(double from, double to)
       {
           double t = this._curProcess;
           return (to - from) * t + from;
       }

       private double QuadEaseInFun(double from, double to)
       {
           double t = this._curProcess;
            return (to - from) * t * t + from;
       }

        private double QuadEaseOutFun(double from, double to)
       {
           double t = this._curProcess;
           // At t 0.5 this gives -10*0.5*-1.5+10 = 17.5 for 10..20, reaching 20 at t 1.
           return (from - to) * t * (t - 2) + from;
       }

        private double ExpoEaseInFun(double form,double to)
       {
           double p = this._curProcess;

           // Returns form at p 0, and at p 1 returns form plus (to-form)*(1-1/1024), just short of
           // to.
           return (to - form) * (-Math.Pow(2, -10 * p) + 1) + form; 
       }

        private double ExpoEaseOutFun(double form, double to)
       {
           double p = this._curProcess;

           // Returns form plus (to-form)/1024 at p 0, and exactly to at p 1.
           return (to - form) * Math.Pow(2, 10 * (p - 1)) + form; 
       }

        private double JumpAlgorithmFun(double form, double to)
       {
			double t = this._curProcess;
			// Four parabolic segments split at 1/2.75, 2/2.75 and 2.5/2.75 of the progress, with
			// the scaled offset truncated to int before form is added. For 0..100 at t 0.2,
			// 7.5625*0.04*100 = 30.25 gives 30. At t 1 the last segment evaluates to exactly 1.0,
			// giving 100.
			if ( t < (1.0f/2.75f) ) 
			{
				return (int)((to-form)*(7.5625f*t*t)) + form;
			} 
			else if (t < (2.0f/2.75f) ) 
			{
				t -= (1.5f/2.75f);
				return (int)((to-form)*(7.5625f*t*t + .75f)) + form;
			} 
			else if (t < (2.5f/2.75f) ) 
			{
				t -= (2.25f/2.75f);
				return (int)((to-form)*(7.5625f*t*t + .9375f)) + form;
			}
			else 
			{
				t -= (2.625f/2.75f);
				return (int)((to-form)*(7.5625f*t*t + .984375f)) + form;
			}
        }

        private double SineEaseOutFun(double form, double to)
       {
           double p = this._curProcess;
           return (to - form) * Math.Sin(p * (Math.PI / 2)) + form;
       }

        private double SineEaseInFun(double form, double to)
       {
           double p = this._curProcess;
           // At p 0 the cosine term cancels the offset and returns form; at p 1 the cosine is 0,
           // so to is returned.
           return -(to - form) * Math.Cos(p * (Math.PI / 2)) + (to - form) + form;
       }

        private double CircEaseInFun(double form, double to)
       {
           double p = this._curProcess;
            // At p 0, sqrt(1)-1 is 0 and gives form; at p 1, sqrt(0)-1 is -1 and gives to.
            return -(to - form) * (Math.Sqrt(1 - p * p) - 1) + form;
       }

        private double CircEaseOutFun(double form, double to)
       {
           // The progress is shifted by one, so p 0 gives sqrt(0) = 0 and p 1 gives sqrt(1) = 1.
           double p = this._curProcess - 1;
           return (to - form) * Math.Sqrt(1 - p * p) + form;
       }
#endregion
        
        public void nextTick()
        {
            // Three phases. During the delay (negative run time) only _curTick advances and
            // progress stays 0. While running, the step is added, elapsed time is clamped and
            // progress is recomputed. Once run time reaches _tickAmout nothing changes. For
            // example, with delay 60 and step 30, calls 1 and 2 bring _curTick to 60 at progress
            // 0, and call 3 moves it to 90 with progress 30/_tickAmout.
            int iRunTicks = this._curTick - this._curDelayTick;

            if (iRunTicks < 0)
            {
                this._curTick += this._tickRefresh;
                this._curProcess = 0;
            }
            else if (iRunTicks < this._tickAmout)
            {
                _curTick += _tickRefresh;

                iRunTicks = this._curTick - this._curDelayTick;
                // The last step can pass the end, such as 5010 against a length of 5000; clamping
                // makes the final progress exactly 1.0.
                if(iRunTicks > this._tickAmout)
                {
                    iRunTicks = this._tickAmout;
                }

                this._curProcess = (double)iRunTicks / (double)this._tickAmout;

                // The rotated bitmap is rebuilt on every running step, after _curTick is updated,
                // so it matches getCurRotate for this tick.
                if (this._isRotate)
                {
                    this._imageRotate = this.CreateRoundBitmap();
                }
            }
        }


        public bool isRunning()
        {
            // The strict comparison returns false at the tick where _curTick equals _curDelayTick,
            // although nextTick already treats that point as running.
            return (_curTick - _curDelayTick) > 0 && (_curTick - _curDelayTick) < _tickAmout;
        }

        public bool isFinish()
        {
            // This stays true after the clamped overshoot, because _curTick can exceed delay plus
            // length.
            return (_curTick - _curDelayTick) >= _tickAmout;
        }

        public double getCurProcess()
        {
            return this._curProcess;
        }

        public double getCurFrame(int iType, double from, double to)
        {
            // Equal ends return at once without reading progress.
            if (from == to)
            {
                return from;
            }

            switch (iType)
            {
                case (int)AimationAlgorithmType.LinerAlgorithm:
                    return LinerAlgorithmFun(from, to);
                case (int)AimationAlgorithmType.QuadEaseIn:
                    return this.QuadEaseInFun(from, to);
                case (int)AimationAlgorithmType.QuadEaseOut:
                    return this.QuadEaseOutFun(from, to);
                case (int)AimationAlgorithmType.ExpoEaseIn:
                    return this.ExpoEaseInFun(from, to);
                case (int)AimationAlgorithmType.ExpoEaseOut:
                    return this.ExpoEaseOutFun(from,to);
                case (int)AimationAlgorithmType.JumpAlgorithm:
                    return this.JumpAlgorithmFun(from, to);
                case (int)AimationAlgorithmType.SineEaseIn:
                    return this.SineEaseInFun(from, to);
                case (int)AimationAlgorithmType.SineEaseOut:
                    return this.SineEaseOutFun(from, to);
                case (int)AimationAlgorithmType.CircEaseIn:
                    return this.CircEaseInFun(from, to);
                case (int)AimationAlgorithmType.CircEaseOut:
                    return this.CircEaseOutFun(from, to);
                default:
                    return LinerAlgorithmFun(from, to);
            }
        }

        //获取当前透明值
        public int getCurAlphaVal()
        {
            if(this._alphaBeg == this._alphaEnd)
            {
                return this._alphaBeg;
            }
            else
            {
                // Linear and truncated; for example, 255 to 0 at progress 0.5 gives 127.
                return (int)LinerAlgorithmFun(this._alphaBeg, this._alphaEnd);
            }
        }

        //获取当前透明值
        public double getCurOpacity()
        {
            // Has no equal-ends shortcut and no truncation; 255 to 0 at progress 0.5 gives
            // 127.5/255 = 0.5.
            return LinerAlgorithmFun(this._alphaBeg, this._alphaEnd)/255.0f;
        }

        //获取当前坐标
        public System.Windows.Point getCurPoint()
        {
            // Equal begin and end return the begin point even when Bezier control points are set.
            if(this._begPoint == this._endPoint)
            {
                return this._begPoint;
            }


            // Easing over 0.._tickAmout and dividing by _tickAmout gives the eased 0..1 fraction,
            // so the bounce curve's int truncation happens at a fine scale.
            double t = (getCurFrame(this._pathAnimationType, 0, this._tickAmout)) / this._tickAmout;
            double t1 = 1 - t;

                int newx = 0;
                int newy = 0; 


            System.Windows.Point startPoint = new System.Windows.Point(this._begPoint.X, this._begPoint.Y);
            System.Windows.Point endPoint = new System.Windows.Point(this._endPoint.X, this._endPoint.Y);
            System.Windows.Point bezierPoint1 = new System.Windows.Point(this._bezierPoint1.X, this._bezierPoint1.Y);
            System.Windows.Point bezierPoint2 = new System.Windows.Point(this._bezierPoint2.X, this._bezierPoint2.Y);

            // This is the cubic Bezier from begin through both control points to end. In the
            // linear branch, (0,0) to (100,50) at t 0.25 gives (25,12), because each coordinate is
            // truncated to int.
            if (this._isBezierRun)
            {
                newx = (int)(startPoint.X * t1 * t1 * t1 + 3 * bezierPoint1.X * t1 * t1 * t + 3 * bezierPoint2.X * t * t * t1 + endPoint.X * t * t * t);
                newy = (int)(startPoint.Y * t1 * t1 * t1 + 3 * bezierPoint1.Y * t1 * t1 * t + 3 * bezierPoint2.Y * t * t * t1 + endPoint.Y * t * t * t);
            }
            else
            {
                newx = (int)(startPoint.X + (endPoint.X - startPoint.X) * t);
                newy = (int)(startPoint.Y + (endPoint.Y - startPoint.Y) * t);
            }


            return new System.Windows.Point(newx, newy);
        }

        //取得当前大小
        public System.Windows.Size getCurSize()
        {   
            // A non-zero equal size is returned as is, while a zero width or height means the
            // image's own Width and Height. With zero size and no image, execution falls through
            // and the formula below returns begSize unchanged.
            if (this._begSize == this._endSize)
            {
                if(this._begSize.Width == 0 ||  this._begSize.Height == 0)
                {
                    if(null != this._imgNormal)
                    {
                        return new System.Windows.Size(this._imgNormal.Width, this._imgNormal.Height);
                    }
                }
                else
                {
                    return this._begSize;
                }
            }

            double t = (getCurFrame((int)AimationAlgorithmType.LinerAlgorithm, 0, this._tickAmout)) / this._tickAmout;

            // w_end holds the begin width and w_begx the end width, so t 0 gives the begin size;
            // for example, 100 to 200 at t 0.3 gives 130.
            double w_end = this._begSize.Width;
            double w_begx = this._endSize.Width;

            double h_end = this._begSize.Height;
            double h_begx = this._endSize.Height;

            double new_width = w_end - (w_end - w_begx) * t;
            double new_height = h_end - (h_end - h_begx) * t;

            return new System.Windows.Size(new_width, new_height);
        }

        //取得当前图像显示区域
        public System.Windows.Rect getCurRect()
        {
            System.Windows.Size curSize = getCurSize();
            System.Windows.Point curPoint = getCurPoint();
       
             // When rotating, the interpolated point is the centre, so the rect is shifted by half
             // its size; 80x40 at (200,100) gives top-left (160,80).
             if (this._isRotate)
             {
                curPoint.X -= curSize.Width / 2;
                curPoint.Y -= curSize.Height / 2;
            }

            return new System.Windows.Rect(curPoint, curSize);
        }

        //取得当前旋转角度
        //result = 360 * rot / frame * tick / refresh % 360
        public int getCurRotate()
        {
            if(!this._isRotate)
            {
                return 0;
            }
            else if (this._isUserRotateSpeedUp)
            {
                // Integer division runs first and counts whole steps. For example, run time 90,
                // step 30 and speed 12.5 give 3*12.5 = 37.5, which truncates to 37. C#'s % keeps
                // the sign, so negative speeds give negative angles.
                return ((int)((this._curTick - this._curDelayTick) / this._tickRefresh * this._rotateSpeed)) % 360;
            }
            else
            {
                // For example, rotateCount 1, _frameAmout 1000, run time 3000 and step 30 give
                // 0.36*3000/30 = 36 degrees.
                return ((int)(360d * this._rotateCount / this._frameAmout * (this._curTick - this._curDelayTick) / this._tickRefresh)) % 360;
            }
        }

       }
}
