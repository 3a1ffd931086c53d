/*
 * Collects machine details. The constructor queries WMI once for the CPU name, total physical
 * memory in MB and video controller name, and stores them in public fields. Memory use, screen
 * scale and a hashed machine identifier are instead computed on each call. Each WMI query catches
 * its own exceptions and logs them through DebugView.WriteLine, leaving its field at the default
 * so a failed query does not stop construction. Instance() hands out one lazily created shared
 * object, though the public constructor can still make others.
 */
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Management;
using System.Runtime.InteropServices;
using Zenterix.Utility.DebugInfo;


namespace Zenterix.Utility.SystemInfo
{
    public class DeviceInfo
    {
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps(
                IntPtr hDc,
                                  int nIndex
                          );

        /// <summary>
        /// Total physical memory in MB, filled by GetMemory; it stays 0 if the query fails, and
        /// then memoryUseRate returns 0.
        /// </summary>
        public long memory = 0;
        public string cpuInfo = "";
        public double CpuUseRate = 0;

        /// <summary>
        /// Fraction of physical memory in use, read fresh on each access: with 16384 MB total and
        /// 4096 MB available it returns (16384 - 4096) / 16384 = 0.75. Any counter error yields 0.
        /// </summary>
        public double memoryUseRate
        {
            get
            {
                try
                {
                    PerformanceCounter pc = new PerformanceCounter("Memory", "Available MBytes", true);
                    var value = pc.NextValue(); //剩余物理内存
                    if (memory == 0)
                    {
                        return 0;
                    }
                    return (memory - value) / memory;
                }
                catch (Exception ex)
                {
                }
                return 0;
            }
        }

        private static DeviceInfo _instance;

        public static DeviceInfo Instance()
        {
            return _instance ?? (_instance = new DeviceInfo());
        }

        public DeviceInfo()
        {
            try
            {
                _init();
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
        }

        private void _init()
        {
            try
            {
                GetCPUInfo();
                GetMemory();
                GetGraphicsCard();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void GetMemory()
        {
            try
            {
                string mem = "";
                ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
                var moc = mc.GetInstances();
                // If several instances come back, the last value is kept; with none, mem stays
                // empty, long.Parse throws into the catch, and memory remains 0.
                foreach (ManagementObject mo in moc)
                {
                    mem = mo["TotalPhysicalMemory"].ToString();//B
                }

                memory = long.Parse(mem) / 1024 / 1024; //MB
            }
            catch (Exception e)
            {
                DebugView.WriteLine("GetMemory " + e.Message);
            }


        }

        private void GetCPUInfo()
        {
            try
            {
                ManagementObjectSearcher cimobject = new ManagementObjectSearcher("Select * from Win32_Processor");
                foreach (ManagementObject mo in cimobject.Get())
                {
                    // Each processor overwrites the field, so with several processors only the
                    // last name remains.
                    cpuInfo = mo["Name"].ToString();
                }
            }
            catch (Exception e)
            {
                DebugView.WriteLine("GetCPUInfo " + e.Message);
            }

        }

        public string GraphicsCard = "";
        private void GetGraphicsCard()
        {
            try
            {
                ManagementObjectSearcher objSearch = new ManagementObjectSearcher("Select * from  Win32_VideoController");
                // As with the CPU, the last controller listed wins.
                foreach (ManagementObject mo in objSearch.Get())
                {
                    //型号
                    GraphicsCard = mo["Name"].ToString();
                }
            }
            catch (Exception e)
            {
                DebugView.WriteLine("GetGraphicsCard " + e.Message);
            }

        }

        public static double GetDPI()
        {
            try
            {
                var hdc = GetDC(IntPtr.Zero);
                if (IntPtr.Zero != hdc)
                {
                    // LOGPIXELSX
                    int dpi = GetDeviceCaps(hdc, 88);
                    ReleaseDC(IntPtr.Zero, hdc);

                    // Scale relative to the 96 DPI baseline: 144 DPI gives 1.5 and 120 gives 1.25;
                    // a zero reading is treated as 1.
                    var ret = dpi / 96.0;
                    if(ret == 0)
                    {
                        ret = 1;
                    }
                    return ret;
                }
            }
            catch (Exception e)
            {
            }

            // Also reached when no screen DC is obtained or any call throws.
            return 1;
        }

        public static string GetMacAddress()
        {
            try
            {
                var mac = "";
                var computerProperties = IPGlobalProperties.GetIPGlobalProperties();
                var nics = NetworkInterface.GetAllNetworkInterfaces();
                // The host name starts the string; with no adapters it is returned as is,
                // unhashed.
                mac += computerProperties.HostName;


                if (nics == null || nics.Length < 1)
                {
                    return mac;
                }


                foreach (var adapter in nics)
                {
                    var properties = adapter.GetIPProperties();
                    var PhysicalAddress = adapter.GetPhysicalAddress();
                    var bytes = PhysicalAddress.GetAddressBytes();

                    // Each adapter's address bytes are appended as two uppercase hex digits in
                    // enumeration order; adapters with empty addresses add nothing.
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        mac += bytes[i].ToString("X2");
                    }
                }
                // Hashing gives a 32-character hex identifier however many adapters were seen.
                mac = GetMD5(mac);
                return mac;
            }

            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
            return "";

        }

        public static string GetMD5(string source)
        {
            try
            {
                MD5 md5 = MD5.Create();
                // ASCII encoding turns non-ASCII characters into '?', so inputs that differ only
                // there hash alike.
                var s = Encoding.ASCII.GetBytes(source);

                var newBytes = md5.ComputeHash(s);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < newBytes.Length; i++)
                {
                    sb.Append(newBytes[i].ToString("X2"));
                }

                // X2 already emits uppercase, so ToUpper leaves the 32 hex characters unchanged.
                return sb.ToString().ToUpper();
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
            return "";
        }
    }
}
