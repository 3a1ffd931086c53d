using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Security.Cryptography;
using System.Text;
using BelvaTra.Log;
using BelvaTra.Management.Interface;
using Microsoft.Win32;

namespace BelvaTra.Management
{
    public static partial class Utils
    {
        private static string _machineId;
        private const string AgentDll = "BelvaTra.ManagentAgent.dll";
        private static IManagerAgent _agent;

        /// <summary>
        /// A stable id of this machine: the MD5 of its name and user, as 32 hex digits.
        /// </summary>
        public static string GetMachineId()
        {
            if (_machineId == null)
            {
                byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserName));
                _machineId = Convert.ToHexString(hash).ToLowerInvariant();
            }
            return _machineId;
        }
        /// <summary>
        /// Start of the management module in the main process: the WMI agent is loaded from the
        /// program's folder, then the machine id and the device facts are read once and logged.
        /// </summary>
        public static void UsingManagement()
        {
            try
            {
                string path = Path.Combine(FXService.GetInstallDir(), AgentDll);
                // System.Management beside the client is the package's stand-in that throws; the agent's
                // dependency file names the Windows build under runtimes\, which this resolver picks.
                var resolver = new AssemblyDependencyResolver(path);
                AssemblyLoadContext.Default.Resolving += (context, name) =>
                {
                    string dependency = resolver.ResolveAssemblyToPath(name);
                    return dependency == null ? null : context.LoadFromAssemblyPath(dependency);
                };
                var types = Assembly.LoadFrom(path).GetTypes();
                Type type = types.FirstOrDefault(t => !t.IsAbstract && typeof(IManagerAgent).IsAssignableFrom(t));
                _agent = type == null ? null : (IManagerAgent)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Management", "UsingManagement error: " + ex.Message);
            }
            LogUtils.Log("Management", "machine " + GetMachineId() + ", " + GetOsVersion() + ", " + GetCpuName() + ", " + GetPhysicalMemory());
        }

            /// <summary>The id reported for this device; the same as GetMachineId.</summary>
        public static string GetDeviceID()
        {
            return GetMachineId();
        }

        public static string GetDeviceName()
        {
            return FromAgent(_agent?.GetDeviceName()) ?? Environment.MachineName;
        }

        [DllImport("ntdll.dll")]
        private static extern void RtlGetNtVersionNumbers(ref int major, ref int minor, ref int build);

        /// <summary>
        /// The real Windows version, also where the program runs in compatibility mode; the high
        /// bits of build are flags.
        /// </summary>
        public static void GetNtVersionNumbers(ref int major, ref int minor, ref int build)
        {
            RtlGetNtVersionNumbers(ref major, ref minor, ref build);
        }

        /// <summary>"major.minor.build" of Windows.</summary>
        public static string GetOsVersion()
        {
            try
            {
                int major = 0, minor = 0, build = 0;
                GetNtVersionNumbers(ref major, ref minor, ref build);
                return string.Format("{0}.{1}.{2}", major, minor, build & 0xFFFF);
            }
            catch (Exception)
            {
                return Environment.OSVersion.Version.ToString();
            }
        }

        /// <summary>Windows 7 without a service pack (build 7600).</summary>
        public static bool GetWin7Sp0()
        {
            try
            {
                int major = 0, minor = 0, build = 0;
                GetNtVersionNumbers(ref major, ref minor, ref build);
                return major == 6 && minor == 1 && (build & 0xFFFF) == 7600;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int nIndex);

        public static int GetMonitorCount()
        {
            const int SM_CMONITORS = 80;
            try
            {
                return GetSystemMetrics(SM_CMONITORS);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>Memory of the machine in MB, as text.</summary>
        public static string GetPhysicalMemory()
        {
            return (GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)).ToString();
        }

        public static string GetCpuName()
        {
            return FromAgent(_agent?.GetCPUName()) ?? ReadMachineValue(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", "ProcessorNameString");
        }

        /// <summary>The first display adapter.</summary>
        public static string GetGraphicsCard()
        {
            return FromAgent(_agent?.GetGraphicsCard()) ?? ReadMachineValue(@"SYSTEM\CurrentControlSet\Control\Class\{4d36e968-e325-11ce-bfc1-08002be10318}\0000", "DriverDesc");
        }

        /// <summary>The agent's answer; null where it has none, so that the local reading is used.</summary>
        private static string FromAgent(string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }

        private static string ReadMachineValue(string key, string name)
        {
            try
            {
                using (var reg = Registry.LocalMachine.OpenSubKey(key))
                {
                    return (reg?.GetValue(name) as string)?.Trim() ?? "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
