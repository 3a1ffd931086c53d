/*
 * Eases a number from a start value toward a target over a fixed tick budget. A caller sets the
 * endpoints with ResetAnimation, then on each timer step calls RunNextTick to advance the tick
 * counter and GetCurVal to read the eased value. This repeats until IsFinish reports the budget
 * spent. GetCurVal picks a curve by run type through GetCurFrame and scales the start-to-target
 * distance by the resulting fraction.
 */
using System;

namespace Zenterix.HomePageEx2.Helper
{
    public class AnimationHelper
    {
        public enum AimationAlgorithmType
        {
            LinerAlgorithm = 0,//线性动画
            QuadEaseIn = 1,// QuadEaseIn
            QuadEaseOut = 2,// QuadEaseOut
            ExpoEaseIn = 3,//ExpoEaseIn
            ExpoEaseOut = 4,//ExpoEaseOut
            SineEaseIn = 5,//SineEaseIn
            SineEaseOut = 6,//SineEaseOut
            CircEaseIn = 7,//CircEaseIn
            CircEaseOut = 8,//CircEaseOut
            JumpAlgorithm = 9,//跳动数字动画
            AlgoithmTypeEnd = 10
        }

        /// <summary>
        /// Ticks elapsed; it starts from the curTick given to ResetAnimation and grows by
        /// _timeInterval on each RunNextTick.
        /// </summary>
        private double _curTick = 0;

        private double _orgVal = 0;
        private double _newVal = 0;
        /// <summary>
        /// Tick budget; once _curTick reaches it the animation is finished, so a budget of 0 or
        /// less finishes at once.
        /// </summary>
        private double _tickAmout = 1000;
        /// <summary>
        /// Ticks added per RunNextTick. With the defaults of 30 against 1000, finishing takes 34
        /// steps, since 33 steps reach only 990. A value of zero or less never finishes.
        /// </summary>
        private double _timeInterval = 30;

        /// <summary>
        /// Run type kept as a plain int. Values with no case in GetCurFrame, including 0 and
        /// AlgoithmTypeEnd, use the linear formula.
        /// </summary>
        private int _runType = (int)AimationAlgorithmType.QuadEaseIn;

        public AnimationHelper(double timeInterval = 30, double tickAmout = 1000, int runType = (int)AimationAlgorithmType.QuadEaseIn)
        {
            _timeInterval = timeInterval;
            _tickAmout = tickAmout;
            _runType = runType;
        }

        public void ResetAnimation(double orgVal, double newVal, double tickAmout = 1000, int runType = (int)AimationAlgorithmType.QuadEaseIn, double curTick = 0)
        {
            _tickAmout =  tickAmout;
            // Only a changed start or target restarts the tick. The check compares against the
            // stored target, which may be the capped one, so repeating a call whose target was
            // capped still restarts.
            if (_newVal != newVal || orgVal != _orgVal)
            {
                _orgVal = orgVal;
                // A jump larger than 120 is capped at 120 from orgVal. Example: orgVal 10,
                // newVal 500 gives 130.
                if (Math.Abs(newVal - _orgVal) > 120)
                {
                    _newVal = _orgVal + Math.Sign(newVal - _orgVal) * 120;
                }
                else
                {
                    _newVal = newVal;
                }
                // A starting tick past the budget is clamped to it, which finishes the animation.
                _curTick = Math.Min(curTick, _tickAmout);
            }
            if (runType != _runType)
            {
                _runType = runType;
            }
        }

        public bool IsFinish()
        {
            return _curTick >= _tickAmout;
        }

        public void RunNextTick()
        {
            if (IsFinish())
                return;
            _curTick += _timeInterval;
        }

        public double GetCurVal()
        {
            if (IsFinish())
            {
                return _newVal;
            }
            else
            {
                // Every curve returns (total minus elapsed) times a shape, plus elapsed, so this
                // fraction is (1 - t) * f(t) + t with t = elapsed / total. Example: QuadEaseIn at
                // 500 of 1000 ticks gives t 0.5 and a frame of 500 * 0.25 + 500 = 625, so the
                // fraction is 0.625. Going from 0 to 100, that reads 62.5.
                double tickEmoji = GetCurFrame(_runType, _curTick, _tickAmout) / _tickAmout;

                return _orgVal + (_newVal - _orgVal) * tickEmoji;
            }
        }

        private double GetCurFrame(int iType, double from, double to)
        {
            // Equal elapsed and total return the full budget, which is a fraction of 1.
            if (from == to)
                return from;

            switch (iType)
            {
                case (int)AimationAlgorithmType.QuadEaseIn:
                    return QuadEaseInFun(from, to);
                case (int)AimationAlgorithmType.QuadEaseOut:
                    return QuadEaseOutFun(from, to);
                case (int)AimationAlgorithmType.ExpoEaseIn:
                    return ExpoEaseInFun(from, to);
                case (int)AimationAlgorithmType.ExpoEaseOut:
                    return ExpoEaseOutFun(from, to);
                case (int)AimationAlgorithmType.JumpAlgorithm:
                    return JumpAlgorithmFun(from, to);
                case (int)AimationAlgorithmType.SineEaseIn:
                    return SineEaseInFun(from, to);
                case (int)AimationAlgorithmType.SineEaseOut:
                    return SineEaseOutFun(from, to);
                case (int)AimationAlgorithmType.CircEaseIn:
                    return CircEaseInFun(from, to);
                case (int)AimationAlgorithmType.CircEaseOut:
                    return CircEaseOutFun(from, to);
                default:
                    return LinerAlgorithmFun(from, to);
            }
        }

        private double LinerAlgorithmFun(double from, double to)
        {
            // With t = from / to, this works out to a fraction of 2t - t², for example 0.75 at t
            // 0.5.
            return from / to * (to - from) + from;
        }

        private double QuadEaseInFun(double from, double to)
        {
            var tempTime = from / to;
            return (to - from) * tempTime * tempTime + from;
        }

        private double QuadEaseOutFun(double from, double to)
        {
            var tempTime = from / to;
            return -(to - from) * tempTime * (tempTime - 2) + from;
        }

        private double ExpoEaseInFun(double from, double to)
        {
            var tempTime = from / to;
            return (to - from) * (-Math.Pow(2, -10 * tempTime) + 1) + from;
        }

        private double ExpoEaseOutFun(double from, double to)
        {
            var tempTime = from / to;
            return (to - from) * Math.Pow(2, 10 * (tempTime - 1)) + from;
        }

        private double JumpAlgorithmFun(double from, double to)
        {
            // With 7.5625 and the offsets below, each branch of this bounce curve joins its
            // neighbours. It truncates to whole numbers, so values step rather than glide.
            double s = 7.5625; //s为常量
            var tempTime = from / to;
            // The segment boundaries fall at t of about 0.364, 0.727 and 0.909.
            if (tempTime < (1 / 2.75f))
            {
                return (int)((to - from) * s * tempTime * tempTime) + from;
            }
            else if (tempTime < (2 / 2.75f))
            {
                tempTime -= (1.5f / 2.75f);
                return (int)((to - from) * (s * tempTime * tempTime + 0.75f)) + from;
            }
            else if (tempTime < (2.5f / 2.75f))
            {
                tempTime -= (2.25f / 2.75f);
                return (int)((to - from) * (s * tempTime * tempTime + 0.9375f)) + from;
            }
            else
            {
                tempTime -= (2.625f / 2.75f);
                return (int)((to - from) * (s * tempTime * tempTime + 0.984375f)) + from;
            }
        }

        private double SineEaseOutFun(double from, double to)
        {
            var tempTime = from / to;
            return (to - from) * Math.Sin(tempTime * (Math.PI * 0.5f)) + from;
        }

        private double SineEaseInFun(double from, double to)
        {
            var tempTime = from / to;
            return -(to - from) * Math.Cos(tempTime * (Math.PI * 0.5f)) + (to - from) + from;
        }

        private double CircEaseInFun(double from, double to)
        {
            var tempTime = from / to;
            return -(to - from) * (Math.Sqrt(1 - tempTime * tempTime) - 1) + from;
        }

        private double CircEaseOutFun(double from, double to)
        {
            // Shifting t by -1 makes the square root run from 0 at the start to 1 at the end.
            var tempTime = from / to - 1;
            return (to - from) * (Math.Sqrt(1 - tempTime * tempTime)) + from;
        }
    }
}
