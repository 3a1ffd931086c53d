/*
 * Position and speed values for one dropping item, speed defaulting to 1.
 */
using System.Windows;

namespace Zenterix.PropModule.Module.BarrageEasterEgg.UI
{
    public class DropItem
    {
        public double DPosX { get; set; }
        public double DPosY { get; set; }
        public double DSpeed { get; set; } = 1;
    }
}
