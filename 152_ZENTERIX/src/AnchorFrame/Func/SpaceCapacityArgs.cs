using System;

namespace Zenterix.AnchorFrame.Func
{
    /// <summary>
    /// Tells subscribers whether the disk has enough free space.
    /// </summary>
    public class SpaceCapacityArgs : EventArgs
    {
        /// <summary>
        /// Is the disk space sufficient
        /// </summary>
        public bool bSpaceEnough { get; set; }
    }
}
