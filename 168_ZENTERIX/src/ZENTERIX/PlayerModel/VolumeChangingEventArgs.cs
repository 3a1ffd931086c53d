/*
 * Routed event data carrying the current and requested volume as ints, plus a CancelVolumeChange
 * flag that handlers can set.
 */
using System.Windows;

namespace Zenterix.PlayerModel
{
    public class VolumeChangingEventArgs : RoutedEventArgs
    {
        public VolumeChangingEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public int CurrentVolume { get; set; }
        public int NewVolume { get; set; }
        public bool CancelVolumeChange { get; set; }
    }
}
