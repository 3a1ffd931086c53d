using System;
using System.Runtime.InteropServices;

namespace BelvaTra.Management
{
    public static partial class Utils
    {
        private const int PF_VIRT_FIRMWARE_ENABLED = 21;

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsProcessorFeaturePresent(int processorFeature);

        /// <summary>Memory of the machine in GB, rounded (the game center's engine needs 8).</summary>
        public static int GetPhysicalMemoryEx()
        {
            return (int)Math.Round(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024.0 * 1024 * 1024));
        }

        /// <summary>Whether the firmware has hardware virtualization (VT) on, which the engine needs.</summary>
        public static bool VirtualizationFirmwareEnabled()
        {
            return IsProcessorFeaturePresent(PF_VIRT_FIRMWARE_ENABLED);
        }
    }
}
