/*
 * Steps a volume level by 10 within 0 to 100, clamping at the ends: Decrease(5) gives 0 and
 * Increase(95) gives 100.
 */
using System;

namespace Zenterix.ViewFrame.HomePageEx.Util
{
    class Volume
    {
        public const int Max = 100;
        public const int Min = 0;
        public const int Offset = 10;

        public static int Decrease(int currentVolumeValue)
        {
            return Math.Max(currentVolumeValue - Offset, Min);
        }

        public static int Increase(int currentVolumeValue)
        {
            return Math.Min(currentVolumeValue + Offset, Max);
        }
    }
}
