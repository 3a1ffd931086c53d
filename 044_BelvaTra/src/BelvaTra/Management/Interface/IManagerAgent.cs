namespace BelvaTra.Management.Interface
{
    /// <summary>
    /// The machine facts read through WMI; BelvaTra.ManagentAgent supplies them.
    /// </summary>
    public abstract class IManagerAgent
    {
        public abstract string GetBoard();

        public abstract string GetCPU();

        public abstract string GetCPUName();

        public abstract string GetDisk();

        public abstract string GetMac();

        public abstract string GetGraphicsCard();

        public abstract string GetDeviceName();

        /// <summary>Physical memory in whole GB.</summary>
        public abstract int GetPhysicalMemory();
    }
}
