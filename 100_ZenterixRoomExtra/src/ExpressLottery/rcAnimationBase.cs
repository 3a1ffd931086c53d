/*
 * Computes the position, size, opacity and rotation of an image flying across a view, frame by
 * frame. A caller first sets the start and end values, the timing and an easing type. It then
 * calls nextTick once per timer interval: that advances _curTick, derives _curProcess from 0 to 1
 * and, when rotation is on, re-renders _imageRotate. The position, size, alpha and rotation
 * getters all read that shared progress state, so they should be called after nextTick for the
 * frame being drawn. The private easing functions each map _curProcess onto a from–to range, and
 * getCurFrame chooses one by number.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.UILibrary.Helper;

/**
 * 快递小旋风贺卡飞舞的动画基类，主要完成位置和大小的几种动画算法，还有旋转动画

 *     支持框架：
 *         1、动画类型
 *             1) 匀速动画
 *             2) 匀加速动画
 *             3）正弦介入动画
 * 
 *         2、支持动态修改运行时间
 *         3、图片的Clip/图片的大小，匀速修改大小，用于变焦
 *         4、旋转动画
 *         5、贝塞尔曲线走动
 */
namespace Zenterix.RoomExtra.ExpressLottery
{

    public class rcAnimationBase : ViewModelBase
    {
        private long _Id;
        private String _sImgPath = " ";
        /// <summary>
        /// Milliseconds that must pass, counted by _curTick, before progress starts moving;
        /// nextTick holds _curProcess at 0 until then.
        /// </summary>
        private int _curDelayTick = 0;
        /// <summary>
        /// Added to _curTick on every nextTick call; getCurRotate also divides elapsed time by it
        /// to count ticks.
        /// </summary>
        private int _tickRefresh = 30;  //30ms刷新,间隔需要在外围进行时间的堆栈匹配
        /// <summary>
        /// Length of the moving phase in milliseconds; _curProcess is the elapsed time after the
        /// delay divided by this.
        /// </summary>
        private int _tickAmout = 5000;

        //方案一：根据帧数处理的算法
        //算法类型

        public enum AimationAlgorithmType
        {
            /// <summary>
            /// These numbers are the iType cases in getCurFrame; 0, AlgoithmTypeEnd and any other
            /// number take the linear formula there.
            /// </summary>
            LinerAlgorithm = 0, //相性
            QuadEaseIn = 1,     //二对象曲线动画
            QuadEaseOut = 2,
            ExpoEaseIn = 3,
            ExpoEaseOut = 4,
            JumpAlgorithm = 5,  //弹跳一次
            SineEaseIn = 6,     //正弦动画
            SineEaseOut = 7,


            CircEaseIn = 8,     //差不多1/2的正弦
            CircEaseOut = 9,     //差不多1/2的正弦
            AlgoithmTypeEnd = 10,//算法类型的结束标志
        }

        //是否是渐隐的
        public bool _isFuzzy = false;

        //是否启用图片截取功能
        public bool _isUseClipping = false;

        /// <summary>
        /// Source for direct drawing and for both the fuzzy copy and the rotated copy.
        /// </summary>
        public BitmapSource _imgNormal = null;
        public List<BitmapSource> _imgList;
        /// <summary>
        /// Copy of _imgNormal at one fifth of each pixel dimension, built by CreateFuzzyBitmap when
        /// fuzzy mode is set.
        /// </summary>
        private WriteableBitmap imageFuzzy = null;

        //旋转之后的图片
        public BitmapSource _imageRotate = null;

        //动画运行过程中的值
        private Point _begPoint = new Point(0, 0);
        private Point _endPoint = new Point(0, 0);
        private Size _begSize = new Size(0, 0);
        private Size _endSize = new Size(0, 0);
        /// <summary>
        /// Stored by setClipRect and returned by getClipRect together with _isUseClipping.
        /// </summary>
        public Rect _clipRect = new Rect(0, 0, 0, 0);

        //运行过程中的值
        public int _curFrame = 0;
        public int _curTick = 0;
        /// <summary>
        /// Progress of the moving phase, 0 during the delay and 1 at the end; every easing function
        /// reads it instead of taking it as an argument.
        /// </summary>
        public double _curProcess = 0;

        //过程值获取函数：线性3阶贝塞尔（起始点，两个贝塞尔控制点，结束点）
        public bool _isRotate = false;
        /// <summary>
        /// Set true by setRotateSpeed and false by setRotateCount; getCurRotate chooses its formula
        /// by this flag, so the later of those two calls wins.
        /// </summary>
        public bool _isUserRotateSpeedUp = false;
        /// <summary>
        /// Degrees added per elapsed tick in the speed mode of getCurRotate.
        /// </summary>
        public double _rotateSpeed = 0;    //角速率度， 用户会设置每次多少毫秒旋转度， 
        public Point _bezierPoint1 = new Point(0, 0);
        public Point _bezierPoint2 = new Point(0, 0);
        /// <summary>
        /// When true, getCurPoint follows a cubic Bezier through the two control points instead of
        /// a straight line.
        /// </summary>
        public bool _isBezierRun = false;
        /// <summary>
        /// Easing type for the position only, holding an AimationAlgorithmType value; size always
        /// changes linearly.
        /// </summary>
        public int _pathAnimationType = 0;
        /// <summary>
        /// Alpha bounds from 0 to 255; setAlphaChange clamps to that range, writes straight to the
        /// fields do not.
        /// </summary>
        public int _alphaBeg = 0xff;
        public int _alphaEnd = 0xff;
        /// <summary>
        /// In count mode, getCurRotate spreads _rotateCount full turns over _frameAmout ticks.
        /// </summary>
        public int _rotateCount = 1;
        public int _frameAmout = 1000;

        public long Id
        {
            get
            {
                return _Id;
            }

            set
            {
                Set("Id", ref _Id, value);
            }
        }

        public String sImgPath
        {
            get
            {
                return _sImgPath;
            }

            set
            {
                Set("sImgPath", ref _sImgPath, value);
            }
        }

        public int curDelayTick
        {
            get
            {
                return _curDelayTick;
            }

            set
            {
                Set("curDelayTick", ref _curDelayTick, value);
            }
        }

        public int tickRefresh
        {
            get
            {
                return _tickRefresh;
            }

            set
            {
                Set("tickRefresh", ref _tickRefresh, value);
            }
        }

        public int tickAmout
        {
            get
            {
                return _tickAmout;
            }

            set
            {
                Set("tickAmout", ref _tickAmout, value);
            }
        }

        public bool isFuzzy
        {
            get
            {
                return _isFuzzy;
            }

            set
            {
                Set("isFuzzy", ref _isFuzzy, value);
            }
        }

        public Point begPoint
        {
            get
            {
                return _begPoint;
            }

            set
            {
                Set("begPoint", ref _begPoint, value);
            }
        }

        public Point endPoint
        {
            get
            {
                return _endPoint;
            }

            set
            {
                Set("endPoint", ref _endPoint, value);
            }
        }

        public Size begSize
        {
            get
            {
                return _begSize;
            }

            set
            {
                Set("begSize", ref _begSize, value);
            }
        }

        public Size endSize
        {
            get
            {
                return _endSize;
            }

            set
            {
                Set("endSize", ref _endSize, value);
            }
        }

        /// <summary>
        /// Plain accessor with no change notification, unlike the properties above that go through
        /// Set.
        /// </summary>
        public WriteableBitmap ImageFuzzy
        {
            get
            {
                return imageFuzzy;
            }

            set
            {
                imageFuzzy = value;
            }
        }

        //拷贝函数修改为copy函数， 统一管理
        public rcAnimationBase(ref rcAnimationBase t)
        {
            // Copies every field, including _curTick and _curProcess, so the copy continues from
            // the same point; bitmaps and _imgList are shared references.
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
            this._curTick = t._curTick;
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

        //设置时间信息: tickAmout, 间隔时间， 结束时间
        public void setTimeInfo(int tickAmout, int tickRefresh, int curDelayTick = 0)
        {
            // Resets _curFrame but leaves _curTick and _curProcess as they are, so an animation
            // that has already advanced measures its elapsed time against the new delay and
            // length.
            this._tickAmout = tickAmout;
            this._curDelayTick = curDelayTick;
            this._tickRefresh = tickRefresh;
            this._curFrame = 0;
        }

        //设置时间类型
        public void setTimeType(int type)
        {
            // Expects an AimationAlgorithmType value; only getCurPoint reads it.
            this._pathAnimationType = type;
        }

        //设置帧数和帧数时间
        public void setTickAmout(int tickAmout)
        {
            this._tickAmout = tickAmout;
        }

        public void setFrameAmout(int frameAmout)
        {
            // setFrameAmout and setFrameCount write the same field.
            this._frameAmout = frameAmout;
        }

        //设置旋转相关的，根据用户设置的角度速度或者旋转的圈数进行进行初始化
        /**
         *rotateSpeed: 角速率
         */
        public void setRotateSpeed(double rotateSpeed)
        {
            this._isUserRotateSpeedUp = true;
            this._rotateSpeed = rotateSpeed;
        }

        public float getRotateSpeed()
        {
            return (float)_rotateSpeed;
        }

        public void setRotateCount(int rotateCount)
        {
            this._isUserRotateSpeedUp = false;
            this._rotateCount = rotateCount;
        }

        public int getRotateCount()
        {
            return _rotateCount;
        }

        public void setFrameCount(int frameCount)
        {
            this._frameAmout = frameCount;
        }

        /**
         *获取正在Tick的时间 
         */
        public int getShowTickTime()
        {
            // Returns the configured length of the moving phase, not the elapsed time.
            return _tickAmout;
        }

        //根据帧数返回帧数
        public int getFrameCount()
        {
            return _frameAmout;
        }

        //设置渐隐或者非渐隐图片路径， 默认非渐隐
        public void setImagePath(string imgPath, bool bIsFuzzy = false)
        {
            this._sImgPath = imgPath;
            // new Uri throws UriFormatException for a relative path string, so imgPath has to be
            // an absolute path or URI.
            this._imgNormal = new BitmapImage(new Uri(imgPath));
            this.isFuzzy = bIsFuzzy;
            if (this.isFuzzy == true)
            {
                // The fuzzy copy is built from the image just loaded; a later change to _imgNormal
                // rebuilds it only through these setters.
                this.ImageFuzzy = CreateFuzzyBitmap();
            }
        }

        public void setImageNormal(BitmapSource img, bool bIsFuzzy = false)
        {
            // A null image is ignored, and the previous image, path and fuzzy state stay as they
            // were.
            if (img == null)
            {
                return;
            }
            // Clears the stored path so that imagePath() no longer returns the previous file.
            this._sImgPath = "";
            this._imgNormal = img;
            this.isFuzzy = bIsFuzzy;

            if (this.isFuzzy == true)
            {
                this.ImageFuzzy = CreateFuzzyBitmap();  //生成对应的渐隐图片
            }
        }

        //设置是否对图片进行裁剪显示
        public void setUseClip(bool isUser)
        {
            this._isUseClipping = isUser;
        }

        //获取标志是否使用图片裁剪功能
        public bool IsUseClip()
        {
            return _isUseClipping;
        }

        //设置图片裁剪的矩形区域
        public void setClipRect(Point begPoint, Point endPoint)
        {
            // Rect(Point, Point) builds the smallest rectangle that holds both points, so corner
            // order doesn't matter: (50,40) and (10,20) give X 10, Y 20, 40 wide and 20 high.
            _clipRect = new Rect(begPoint, endPoint);
        }

        //获取裁剪区域
        public Rect getClipRect()
        {
            return _clipRect;
        }


        /// <summary>
        /// 创建渐隐图片
        /// </summary>
        /// <returns></returns>
        private WriteableBitmap CreateFuzzyBitmap()
        {
            WriteableBitmap fuzzyImg = null;
            // Any exception is swallowed, so the caller gets null if it occurs before the bitmap
            // exists, for example when _imgNormal is null.
            try
            {
                // Renders _imgNormal shrunk to one fifth per side, so the copy looks coarser when
                // drawn back at full size; a 200×100 image gives a 40×20 bitmap, a 160-byte stride
                // and a 3200-byte buffer.
                const int FUZZY_RATION = 5;
                Rect rect = new Rect(0, 0, _imgNormal.PixelWidth / FUZZY_RATION, _imgNormal.PixelHeight / FUZZY_RATION);
                fuzzyImg = new WriteableBitmap((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32, null);

                Byte[] Pixels = new Byte[(int)rect.Width * (int)rect.Height * 4];
                DrawingVisual drawingVisual = new DrawingVisual();

                DrawingContext dc = drawingVisual.RenderOpen();
                dc.DrawImage(_imgNormal, rect);
                dc.Close();

                // The visual is rasterized through RenderTargetBitmap, and its pixels are then
                // copied into the WriteableBitmap that is returned.
                RenderTargetBitmap bmp = new RenderTargetBitmap((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32);
                bmp.Render(drawingVisual);
                // Rounds the bits per row up to whole bytes; Pbgra32 has 32 bits per pixel, so
                // this equals width × 4.
                int stride = (bmp.PixelWidth * bmp.Format.BitsPerPixel + 7) / 8;
                bmp.CopyPixels(Pixels, stride, 0);

                bmp.Freeze();
                fuzzyImg.Lock();

                Int32Rect rectFuzzy = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                fuzzyImg.WritePixels(rectFuzzy, Pixels, stride, 0);
                fuzzyImg.AddDirtyRect(rectFuzzy);

                fuzzyImg.Unlock();

            }
            catch (Exception)
            {

            }

            return fuzzyImg;
        }

        private WriteableBitmap CreateRoundBitmap()
        {
            WriteableBitmap imgRound = null;
            // As in CreateFuzzyBitmap, failures are swallowed and can yield null.
            try
            {
                // The output has the same pixel size as _imgNormal, so corners of the rotated
                // image that fall outside that frame are cut off.
                Rect rect = new Rect(0, 0, _imgNormal.PixelWidth, _imgNormal.PixelHeight);
                imgRound = new WriteableBitmap((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32, null);

                Byte[] Pixels = new Byte[(int)rect.Width * (int)rect.Height * 4];
                DrawingVisual drawingVisual = new DrawingVisual();

                DrawingContext dc = drawingVisual.RenderOpen();
                // Angle from getCurRotate, which reads the _curTick that nextTick has just
                // advanced; rotation is about the image center.
                RotateTransform rotateTransform = new RotateTransform(getCurRotate(), rect.Width / 2, rect.Height / 2);
                dc.PushTransform(rotateTransform);
                if (isFuzzy)
                {
                    // In fuzzy mode the one-fifth bitmap is stretched to fill the full rect.
                    dc.DrawImage(imageFuzzy, rect);
                }
                else
                {
                    dc.DrawImage(_imgNormal, rect);
                }
                dc.Close();
                dc = null;

                RenderTargetBitmap bmp = new RenderTargetBitmap((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32);
                bmp.Render(drawingVisual);
                int stride = (bmp.PixelWidth * bmp.Format.BitsPerPixel + 7) / 8;
                bmp.CopyPixels(Pixels, stride, 0);

                bmp.Freeze();

                imgRound.Lock();

                Int32Rect rectFuzzy = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                imgRound.WritePixels(rectFuzzy, Pixels, stride, 0);
                imgRound.AddDirtyRect(rectFuzzy);

                imgRound.Unlock();

            }
            catch (Exception)
            {

            }

            return imgRound;
        }
        public string imagePath()
        {
            return _sImgPath;
        }

        //设置旋转属性
        public void setRotate(bool rotate)
        {
            _isRotate = rotate;
        }
        public bool rotate()
        {
            return _isRotate;
        }

        //设置贝塞尔曲线基调
        public void setBezierRun(bool run)
        {
            _isBezierRun = run;
        }

        public void setBezierPoint(Point bezierPoint1, Point bezierPoint2)
        {
            // Setting the control points also turns Bezier movement on.
            _isBezierRun = true;
            _bezierPoint1 = bezierPoint1;
            _bezierPoint2 = bezierPoint2;
        }

        //设置默认动画proce
        public void setSizeChange(Size begSize, Size endSize)
        {
            this._begSize = begSize;
            this._endSize = endSize;
        }

        public void setPointChange(Point begPoint, Point endPoint)
        {
            this._begPoint = begPoint;
            this._endPoint = endPoint;
        }

        public void setAlphaChange(int begAlpha, int endAlpha)
        {
            // Clamps to 0–255: 300 becomes 255 and -5 becomes 0.
            this._alphaBeg = Math.Max(Math.Min(begAlpha, 255), 0);
            this._alphaEnd = Math.Max(Math.Min(endAlpha, 255), 0);
        }


        /// <summary>
        /// 下一帧的数据迭代函数
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private double LinerAlgorithmFun(double from, double to)
        {
            // Linear: 0 to 100 at progress 0.5 gives 50.
            return _curProcess * (to - from) + from;
        }

        private double QuadEaseInFun(double from, double to)
        {
            double curProcess = _curProcess;
            // Quadratic start: 0 to 100 at 0.5 gives 25.
            return (to - from) * curProcess * curProcess + from;
        }

        private double QuadEaseOutFun(double from, double to)
        {
            double curProcess = _curProcess;
            // Equals from + (to - from)·(1 - (1 - p)²); 0 to 100 at 0.5 gives 75.
            return (from - to) * curProcess * (curProcess - 2.0) + from;
        }

        /// <summary>
        /// 指数增加过程
        /// </summary>
        /// <param name="form"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private double ExpoEaseInFun(double form, double to)
        {
            double curProcess = _curProcess;
            // Computes from + range·(1 - 2^(-10p)), which starts fast: 0 to 100 at 0.5 gives about
            // 96.9, and at 1 it gives about 99.9 rather than exactly to.
            return (to - form) * (-Math.Pow(2, -10 * curProcess) + 1) + form;
        }

        /// <summary>
        /// 指数减少的过程
        /// </summary>
        /// <param name="form"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private double ExpoEaseOutFun(double form, double to)
        {
            double curProcess = _curProcess;
            // Computes from + range·2^(10(p - 1)): about 0.1% of the range at 0, 3.1% at 0.5, and
            // exactly to at 1.
            return (to - form) * Math.Pow(2, 10 * (curProcess - 1)) + form;
        }

        /// <summary>
        /// 区间增加的跳跃过程
        /// </summary>
        /// <param name="form"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private double JumpAlgorithmFun(double form, double to)
        {
            double curProcess = _curProcess;
            //16/2.75^2, process/2.75^2
            if (curProcess < (1 / 2.75f))
            {
                // Each branch truncates the offset to a whole number before adding from: 0 to 100
                // at p = 0.2 gives 30.25, truncated to 30.
                return (int)((to - form) * 7.5625 * curProcess * curProcess) + form;
            }

            if (curProcess < (2 / 2.75f))
            {
                curProcess -= (1.5f / 2.75f);
                return (int)((to - form) * (7.5625 * curProcess * curProcess + 0.75)) + form;
            }
            if (curProcess < (2.5f / 2.75f))
            {
                curProcess -= (2.25f / 2.75f);
                return (int)((to - form) * (7.5625 * curProcess * curProcess + 0.9375)) + form;
            }

            curProcess -= (2.625f / 2.75f);
            return (int)((to - form) * (7.5625 * curProcess * curProcess + 0.984375)) + form;
        }

        /// <summary>
        /// 正弦变化过程
        /// </summary>
        /// <param name="form"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private double SineEaseOutFun(double form, double to)
        {
            double curProcess = _curProcess;
            // Sine ease-out: 0 to 100 at 0.5 gives about 70.7.
            return (to - form) * Math.Sin(curProcess * (Math.PI / 2)) + form;
        }

        private double SineEaseInFun(double form, double to)
        {
            double curProcess = _curProcess;
            // Equals from + range·(1 - cos(pπ/2)); 0 to 100 at 0.5 gives about 29.3.
            return (-(to - form) * Math.Cos(curProcess * (Math.PI / 2)) + (to - form)) + form;
        }

        private double CircEaseInFun(double form, double to)
        {
            double curProcess = _curProcess;
            // Equals from + range·(1 - √(1 - p²)); 0 to 100 at 0.5 gives about 13.4.
            return -(to - form) * (System.Math.Sqrt(1 - curProcess * curProcess) - 1) + form;
        }

        private double CircEaseOutFun(double form, double to)
        {
            // Shifting p by 1 mirrors the ease-in curve: 0 to 100 at 0.5 gives about 86.6.
            double curProcess = _curProcess - 1;
            return (to - form) * System.Math.Sqrt(1 - curProcess * curProcess) + form;
        }

        //定时器刷新一次， 添加一次延迟
        public void nextTick()
        {
            // Elapsed time after the delay. Trace with delay 60, refresh 30 and length 90: the
            // first two calls see -60 and -30, progress stays 0 and _curTick reaches 60. The next
            // three see 0, 30 and 60 and give progress 1/3, 2/3 and 1. After that elapsed is 90
            // and nothing changes.
            int delayTick = _curTick - _curDelayTick;

            //动画没有开始
            if (delayTick < 0)
            {
                // _curTick keeps advancing during the delay so that the delay eventually ends.
                _curTick += _tickRefresh;
                _curProcess = 0.0f;
                return;
            }

            //加快动画
            if (delayTick < _tickAmout)
            {
                // _curTick advances before progress is computed, so the first frame after the
                // delay already shows refresh/length of progress rather than 0.
                _curTick += _tickRefresh;

                delayTick = _curTick - _curDelayTick;
                // Clamped so that a length which isn't a multiple of the refresh still ends at
                // progress exactly 1: with length 100 and refresh 30, elapsed 120 becomes 100.
                if (delayTick > _tickAmout)
                {
                    delayTick = _tickAmout;
                }

                _curProcess = (double)(delayTick) / _tickAmout;

                if (_isRotate)
                {
                    // Re-rendered on every moving tick because the angle depends on _curTick.
                    _imageRotate = CreateRoundBitmap();
                }
            }


        }

        public bool isRunning()
        {
            // False during the delay, at elapsed exactly 0, and from the full length on.
            return ((_curTick - _curDelayTick) > 0) && ((_curTick - _curDelayTick) < _tickAmout);
        }

        public bool isFinish()
        {
            // Stays true once reached, since nextTick no longer advances _curTick after that.
            return (_curTick - _curDelayTick) >= _tickAmout;
        }

        //返回当前动画的进度
        public double getCurProcess()
        {
            return _curProcess;
        }

        /// <summary>
        /// 动画帧的处理过程
        /// </summary>
        /// <param name="iType"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public double getCurFrame(int iType, double from, double to)
        {
            // Equal bounds return from straight away, so no easing formula runs.
            if (from == to)
            {
                return from;
            }

            // Case numbers match AimationAlgorithmType; any other value, 0 included, is linear.
            switch (iType)
            {
                case 1: return QuadEaseInFun(from, to);
                case 2: return QuadEaseOutFun(from, to);
                case 3: return ExpoEaseInFun(from, to);
                case 4: return ExpoEaseOutFun(from, to);
                case 5: return JumpAlgorithmFun(from, to);
                case 6: return SineEaseInFun(from, to);
                case 7: return SineEaseOutFun(from, to);
                case 8: return CircEaseInFun(from, to);
                case 9: return CircEaseOutFun(from, to);
                default:
                    return LinerAlgorithmFun(from, to);
            }
        }

        public int getCurAlphaVal()
        {
            // Truncates to int, while getCurOpacity returns the linear alpha as a 0–1 fraction:
            // 255 to 0 at progress 0.5 gives 127 here and 0.5 there.
            if (this._alphaBeg == this._alphaEnd)
            {
                return this._alphaBeg;
            }
            return (int)LinerAlgorithmFun(_alphaBeg, _alphaEnd);
        }

        public double getCurOpacity()
        {
            return (double)LinerAlgorithmFun(_alphaBeg, _alphaEnd) / 255;
        }

        public Point getCurPoint()
        {
            Point ret;

            //起点与终点重合
            if (_begPoint == _endPoint)
            {
                return _begPoint;
            }

            // The curve is applied to _curProcess over 0 to _tickAmout, then divided by
            // _tickAmout to give the path fraction.
            double mProcess = (getCurFrame(_pathAnimationType, 0, _tickAmout) / _tickAmout);
            double m1_process = 1 - mProcess;

            int iX = 0, iY = 0;
            Point pt1 = new Point(_begPoint.X, _begPoint.Y);
            Point pt2 = new Point(_endPoint.X, _endPoint.Y);

            Point ptB1 = new Point(_bezierPoint1.X, _bezierPoint1.Y);
            Point ptB2 = new Point(_bezierPoint2.X, _bezierPoint2.Y);

            // Cubic Bezier with weights (1-m)³, 3(1-m)²m, 3(1-m)m² and m³; at m = 0.5 these are
            // 1/8, 3/8, 3/8 and 1/8.
            if (_isBezierRun)
            {
                iX = (int)(pt1.X * m1_process * m1_process * m1_process +
                           3.0 * ptB1.X * m1_process * m1_process * mProcess +
                           3.0 * ptB2.X * m1_process * mProcess * mProcess +
                           pt2.X * mProcess * mProcess * mProcess);

                iY = (int)(pt1.Y * m1_process * m1_process * m1_process +
                           3.0 * ptB1.Y * m1_process * m1_process * mProcess +
                           3.0 * ptB2.Y * m1_process * mProcess * mProcess +
                           pt2.Y * mProcess * mProcess * mProcess);
            }
            else
            {
                // Straight line with coordinates truncated to whole numbers: (0,0) to (100,50)
                // gives (50,25) at 0.5 and (33,16) at 0.33.
                iX = (int)(pt1.X + (pt2.X - pt1.X) * mProcess);
                iY = (int)(pt1.Y + (pt2.Y - pt1.Y) * mProcess);
            }

            ret = new Point(iX, iY);

            return ret;
        }

        public Size getCurSize()
        {
            // A nonzero equal size is returned as is, while a zero width or height means the
            // image's own Width and Height in device-independent units. With no image, control
            // falls through to the interpolation, which returns the same zero size.
            if (_begSize == _endSize)
            {
                if (_begSize.Width == 0.0 || _begSize.Height == 0.0)
                {
                    if (_imgNormal != null)
                    {
                        return new Size(_imgNormal.Width, _imgNormal.Height);
                    }
                }
                else
                {
                    return _begSize;
                }
            }

            // Size always uses the linear curve: 100×50 to 200×100 at progress 0.5 gives 150×75.
            double mProcess = (getCurFrame(0, 0, _tickAmout) / _tickAmout);

            double cx1 = _begSize.Width;
            double cx2 = _endSize.Width;

            double cy1 = _begSize.Height;
            double cy2 = _endSize.Height;

            double x = cx1 - (cx1 - cx2) * mProcess;
            double y = cy1 - (cy1 - cy2) * mProcess;
            return new Size(x, y);
        }

        public Rect getCurRect()
        {
            Size sz = getCurSize();
            Point pt = getCurPoint();

            // With rotation on, the path point is the image center, so the rect shifts by half its
            // size: point (200,100) with size 80×40 gives a rect starting at (160,80).
            if (_isRotate)
            {
                pt.X -= (sz.Width / 2);
                pt.Y -= (sz.Height / 2);
            }

            return new Rect(pt, sz);
        }

        public int getCurRotate()
        {


            if (!_isRotate)
            {
                return 0;
            }

            /**
             * 现在支持快速设置角速度了
             * 
             */
            if (this._isUserRotateSpeedUp == true)
            {
                // Integer division counts whole ticks, which are then multiplied by degrees per
                // tick: 150 ms at a 30 ms refresh and 10 degrees per tick gives 50. During the
                // delay elapsed is negative and % keeps the sign, so the angle can be negative.
                return (int)((_curTick - _curDelayTick) / _tickRefresh * _rotateSpeed) % 360;
            }

            // Count mode turns 360·count/_frameAmout degrees per tick in double arithmetic: 2
            // turns over 1000 ticks, with 3000 ms elapsed at a 30 ms refresh, gives 0.72 × 100 =
            // 72 degrees.
            return (int)(360.0 * _rotateCount / _frameAmout * (_curTick - _curDelayTick) / _tickRefresh) % 360;
        }

    };

}
