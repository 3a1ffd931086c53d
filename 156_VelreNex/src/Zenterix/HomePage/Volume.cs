/*
 * Steps a volume value by 5, clamped to 0..100: Increase(97) gives 100 and Decrease(3) gives 0.
 * Each method clamps only on its own side, so Decrease(150) returns 145.
 */
using System;
using System.Linq;

namespace Zenterix.HomePage
{
    class Volume
    {
        public const int Max = 100;
        public const int Min = 0;
        public const int Offset = 5;

        /// <summary>
        /// 降低音量
        /// </summary>
        /// <param name="currentVolumeValue"></param>
        /// <returns></returns>
        public static int Decrease(int currentVolumeValue)
        {
            return Math.Max(currentVolumeValue - Offset, Min);
        }

        /// <summary>
        /// 增加音量
        /// </summary>
        /// <param name="currentVolumeValue"></param>
        /// <returns></returns>
        public static int Increase(int currentVolumeValue)
        {
            return Math.Min(currentVolumeValue + Offset, Max);
        }
    }
}
