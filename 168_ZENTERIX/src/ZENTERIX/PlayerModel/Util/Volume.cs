/*
 * Clamps a volume level to the 0–100 range while stepping it up or down by 10, so 95 increases to
 * 100 and 5 decreases to 0.
 */
using System;
using System.Linq;
using System.Windows;


namespace Zenterix.PlayerModel.Util
{
    class Volume
    {
        public const int Max = 100;

        public const int Min = 0;
        
        // 音量调节幅度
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
