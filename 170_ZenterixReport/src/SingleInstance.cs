/*
 * Collects hardware and OS details once per process, hashes them into device IDs, and sends usage
 * events as HTTP GET query strings. The static constructor runs the WMI and native lookups, builds
 * two MD5 IDs and copies the results into AppInfo before any instance exists. Each instance
 * appends OS, machine and screen size to its two base query strings. Start then fixes the mid,
 * version, user and channel parameters in _reportMid, which every later event, heartbeat and End
 * call reuses, so Start must run first for those reports to carry them. HttpReport adds the
 * process ID and a global sequence number and sends each request on the thread pool, while a
 * 15-second timer repeats heartbeats from Start until End.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.IO;
using System.Text;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows;
using System.Timers;
using ZENTERIX;
using System.Security.Cryptography;
using Zenterix.MessageBus;
using CmdLog = Zenterix.MessageBus.CmdLog;
using System.Management;
using System.Security.Principal;
using System.Linq;

namespace Zenterix.Report
{
    public class SingleInstance
    {

#region PUBLIC FUNCTIONS
        /// <summary>
        /// Reads the NT major, minor and build numbers from ntdll through the three ref arguments;
        /// get_OS_Version wraps the call in a catch, so if the entry point can't be loaded the
        /// values stay 0.
        /// </summary>
        [DllImport("ntdll.dll", EntryPoint = "RtlGetNtVersionNumbers", CharSet = CharSet.Auto)]
        public static extern IntPtr RtlGetNtVersionNumbers(ref Int32 dwMajor, ref Int32 dwMinor, ref Int32 dwBuildNumber);
#endregion

#region PROPERTIES

        public string sMachineKey { get; set; }
        /// <summary>
        /// Built in the constructor from a new GUID followed by the current tick count, and
        /// appended as session_id to startup, login, build-info, heartbeat and end reports so the
        /// server can group one run's events.
        /// </summary>
        public string sSessionID { get; set; }
#endregion



        /// <summary>
        /// The static constructor has already filled sOSVersion and sDeviceName before this runs,
        /// so the os and machine values appended here are the ones detected for this machine. Any
        /// exception is caught, so construction never throws; a failure part-way leaves the query
        /// strings partly built.
        /// </summary>
        public SingleInstance(string _sSourceFrom)
        {
            try
            {
                // A null or empty source keeps the default "", so OnBeatHeartEvent finds no
                // "External_Buy" and sends only the main heartbeat.
                if (!string.IsNullOrEmpty(_sSourceFrom))
                {
                    sSourceFromReportImpl = _sSourceFrom;
                }
                _newReporthuyapc = _newReporthuyapc + "&os=" + sOSVersion + "&machine=" + sDeviceName;
                _newReporthuyapc_External_Buy = _newReporthuyapc_External_Buy + "&os=" + sOSVersion + "&machine=" + sDeviceName;

                double Width = SystemParameters.PrimaryScreenWidth;
                double Height = SystemParameters.PrimaryScreenHeight;

                // Width and height are joined with "*", e.g. a 1920 by 1080 primary screen gives
                // "&sre=1920*1080".
                _newReporthuyapc += string.Format("&sre={0}*{1}", Width, Height);
                _newReporthuyapc_External_Buy += string.Format("&sre={0}*{1}", Width, Height);

                // The timer is only created and wired here, not started; Start (or
                // Start_Exteranl_Buy) starts it. A System.Timers.Timer repeats by default, so
                // OnBeatHeartEvent fires every 15 seconds until End stops it.
                if (null == _beatHeartTimer) {
                    _beatHeartTimer = new System.Timers.Timer(15 * 1000);
                    _beatHeartTimer.Elapsed += new ElapsedEventHandler(OnBeatHeartEvent);
                    sSessionID = Guid.NewGuid().ToString() + DateTime.Now.Ticks.ToString();
                }

                AppInfo.Instance().sChannelName = this.sSourceFromReportImpl;
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Runs once per process, before the first instance or static member is used. Order
        /// matters: _initMidString must fill the MAC, CPU, disk and board strings before they are
        /// hashed into sMachineId. sMachineIdInNewChannel is built from a separate, sorted set of
        /// IDs, so the two IDs differ even on the same machine.
        /// </summary>
        static SingleInstance()
        {
            try
            {
                _initMidString();
                _initVersion();
                _initOSVersion();
                _initCpuName();
                _initPhisicalMemory();
                _initDeviceName();
                _initGraphicsCard();

                // The user account name is part of the hash input, so two Windows accounts on one
                // machine get different sMachineId values.
                sMachineId = sMacString + sCpuString + sDiskString + sBordString + WindowsIdentity.GetCurrent().Name;
                // An all-empty input can't occur here because the account name is always appended;
                // GetStringMD5 returns 32 lowercase hex characters.
                sMachineId = GetStringMD5(sMachineId);

                _initMidStringInNewChannel();
                // If none of the three ID sources yielded a value the string is still "", and
                // GetStringMD5 returns "" for it.
                sMachineIdInNewChannel = GetStringMD5(sMachineIdInNewChannel);

                AppInfo.Instance().sDeviceId = sMachineId;
                AppInfo.Instance().sDeviceName = sDeviceName;
                AppInfo.Instance().sOSVersion = sOSVersion;
                AppInfo.Instance().sCPUName = sCPUName;
                AppInfo.Instance().sPhisicalMemory = sPhisicalMemory;
                AppInfo.Instance().sGraphicsCard = sGraphicsCard;
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Stores the installed RAM as whole gigabytes, e.g. "16GB"; when _getPhisicalMemory
        /// returns 0 the field keeps its empty default and _getCpuAndMemoryInfo then leaves memory
        /// out.
        /// </summary>
        private static void _initPhisicalMemory()
        {
            int phisicalMemory = _getPhisicalMemory();
            if (phisicalMemory != 0)
            {
                sPhisicalMemory = string.Format("{0}GB", phisicalMemory);
            }
        }

        private static void _initOSVersion()
        {
            sOSVersion = get_OS_Version();
        }

        /// <summary>
        /// Takes the first processor whose Name isn't empty; if the query fails, sCPUName stays "".
        /// </summary>
        public static void _initCpuName()
        {
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");

                foreach (ManagementObject mo in mos.Get())
                {
                    if (!string.IsNullOrEmpty(mo["Name"].ToString()))
                    {
                        sCPUName = mo["Name"].ToString();
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a short OS label followed by the raw version in parentheses. Example: major 6,
        /// minor 1, build 7601 gives "win7sp1(6.1.7601)"; major 10, minor 0, build 19045 gives
        /// "win10(10.0.19045)". A major/minor pair not matched below leaves the label empty, e.g.
        /// "(6.0.6002)", and a failed native call gives "(0.0.0)".
        /// </summary>
        public static string get_OS_Version()
        {
            int major = 0;
            int minor = 0;
            int build = 0;
            try
            {
                RtlGetNtVersionNumbers(ref major, ref minor, ref build);
            }
            catch
            {
            }
            // Keeps only the low 16 bits of the build value returned by the native call, so the
            // printed build is a number from 0 to 65535.
            build &= 0xffff;

            string verionString = string.Format("({0}.{1}.{2})",  major,  minor , build);
            string realVersion = "";
            if (major == 5)
            {
                realVersion = "winxp";// xp
            }
            else if (major == 6)
            {
                if (minor == 1)
                {
                    // Build 7601 is the only build that gets the "sp1" suffix; any other 6.1 build
                    // is reported as plain "win7".
                    realVersion = (build == 7601)?"win7sp1":"win7";// win 7
                }
                if (minor == 2)
                {
                    realVersion = "win8";//win8
                }
                if (minor == 3)
                {
                    realVersion = "win8.1"; //win8.1
                }
            }else if(major == 10)
            {
                realVersion = "win10";//win10
            }
            return realVersion + verionString;
        }

        private static void _initVersion()
        {
            try
            {
                sVerison = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// For each source (MAC of IP-enabled adapters with colons removed, trimmed physical-media
        /// serial numbers, processor IDs) it collects the non-empty values, orders them with
        /// OrdinalComparer and appends only the first. Sorting makes the pick independent of the
        /// order WMI returns devices in, so the ID stays stable across runs. Missing sources are
        /// simply skipped; any exception is logged through Trace and leaves whatever was appended
        /// so far.
        /// </summary>
        private static void _initMidStringInNewChannel()
        {
            try
            {
                OrdinalComparer ordinalComparer = new OrdinalComparer();
                var networkAdapterConfig = new List<String>();
                var networkAdapterConfigSorted = new List<String>();
                ManagementClass networkAdapterConfigPhyProduct = new ManagementClass("Win32_NetworkAdapterConfiguration");
                if (networkAdapterConfigPhyProduct != null)
                {
                    ManagementObjectCollection networkAdapterConfigInstance = networkAdapterConfigPhyProduct.GetInstances();
                    if (networkAdapterConfigInstance != null)
                    {
                        foreach (ManagementObject mo in networkAdapterConfigInstance)
                        {
                            if ((bool)mo["IPEnabled"] == true)
                            {
                                // Removing the colons means "00:1A:2B:3C:4D:5E" becomes
                                // "001A2B3C4D5E", unlike _initMidString which keeps the MAC as WMI
                                // returns it.
                                string strmac = mo["MacAddress"].ToString().Replace(":", "");
                                if (strmac.Length > 0)
                                {
                                    networkAdapterConfig.Add(strmac);
                                }
                            }
                        }
                    }
                }
                if (networkAdapterConfig.Count > 0)
                {
                    foreach (var item in networkAdapterConfig.OrderBy(n => n, ordinalComparer))
                    {
                        networkAdapterConfigSorted.Add(item);
                    }
                }

                var diskMainSerialNumber = new List<String>();
                var diskMainSerialNumberSorted = new List<String>();
                ManagementObjectSearcher sMainDisk = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                if (sMainDisk != null && sMainDisk.Get() != null)
                {
                    foreach (ManagementObject mo in sMainDisk.Get())
                    {
                        if (mo != null && mo["SerialNumber"] != null)
                        {
                            string strSerialNumber = mo["SerialNumber"].ToString().Trim();
                            if (strSerialNumber.Length > 0)
                            {
                                diskMainSerialNumber.Add(strSerialNumber);
                            }
                        }
                    }
                }
                if (diskMainSerialNumber.Count > 0)
                {
                    foreach (var item in diskMainSerialNumber.OrderBy(n => n, ordinalComparer))
                    {
                        diskMainSerialNumberSorted.Add(item);
                    }
                }

                var cpuProcessId = new List<String>();
                var cpuProcessIdSorted = new List<String>();
                var cpuProductIn = new ManagementClass("win32_processor");
                if (cpuProductIn != null)
                {
                    ManagementObjectCollection cpuInstance = cpuProductIn.GetInstances();
                    if(cpuInstance != null)
                    {
                        foreach (ManagementObject mo in cpuInstance)
                        {
                            string strCPU = mo["processorid"].ToString();
                            if (strCPU.Length > 0)
                            {
                                cpuProcessId.Add(strCPU);
                            }
                        }
                    }
                }
                if (cpuProcessId.Count > 0)
                {
                    foreach (var item in cpuProcessId.OrderBy(n => n, ordinalComparer))
                    {
                        cpuProcessIdSorted.Add(item);
                    }
                }
                    

                // Appended in the fixed order MAC, disk serial, CPU ID, e.g. "001A2B3C4D5E" +
                // "SER123" + "BFEBFBFF000306C3" before the static constructor hashes the whole
                // string.
                if (networkAdapterConfigSorted.Count > 0)
                {
                    SingleInstance.sMachineIdInNewChannel += networkAdapterConfigSorted[0];
                }
                if (diskMainSerialNumberSorted.Count > 0)
                {
                    SingleInstance.sMachineIdInNewChannel += diskMainSerialNumberSorted[0];
                }
                if (cpuProcessIdSorted.Count > 0)
                {
                    SingleInstance.sMachineIdInNewChannel += cpuProcessIdSorted[0];
                }
            }
            catch(Exception eX)
            {
                System.Diagnostics.Trace.WriteLine("static SingleInstance _initMidStringInNewChannel:" + eX.Message);
            }  
        }
        /// <summary>
        /// Fills the four raw strings for sMachineId, taking the first usable value in WMI's
        /// enumeration order for each: the MAC of the first IP-enabled adapter with a non-empty
        /// address, the first non-empty processor ID, the first non-empty baseboard serial, and the
        /// Signature of the first disk drive. One exception ends the whole method, so later sources
        /// then stay "".
        /// </summary>
        private static void _initMidString()
        {
            try
            {

                ManagementClass nwInfoProductClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                if (nwInfoProductClass != null)
                {
                    ManagementObjectCollection nwInfoInstance = nwInfoProductClass.GetInstances();
                    if (nwInfoInstance != null)
                    {
                        foreach (ManagementObject mo in nwInfoInstance)
                        {
                            if ((bool)mo["IPEnabled"] == true)
                            {
                                // The MAC is stored with its colons, and the loop stops at the
                                // first non-empty one; an adapter with an empty address is
                                // overwritten by the next.
                                SingleInstance.sMacString = mo["MacAddress"].ToString();
                                if (SingleInstance.sMacString.Length > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                var cpuProduct = new ManagementClass("win32_processor");
                if (cpuProduct != null)
                {
                    ManagementObjectCollection cpuInstance = cpuProduct.GetInstances();
                    if (cpuInstance != null)
                    {
                        foreach (ManagementObject mo in cpuInstance)
                        {
                            SingleInstance.sCpuString = mo["processorid"].ToString();
                            if (SingleInstance.sCpuString.Length > 0)
                            {
                                break;
                            }
                        }
                    }
                }
                var boardProduct = new ManagementClass("Win32_BaseBoard");
                if (boardProduct != null)
                {
                    ManagementObjectCollection boardInstance = boardProduct.GetInstances();
                    if (boardInstance != null)
                    {
                        foreach (ManagementObject mo in boardInstance)
                        {
                            // Uses += on a field that starts empty, and the loop breaks as soon as
                            // the result is non-empty, so it ends up holding the first non-empty
                            // serial.
                            SingleInstance.sBordString += mo.Properties["SerialNumber"].Value.ToString();
                            if (SingleInstance.sBordString.Length > 0)
                            {
                                break;
                            }
                        }
                    }
                }

                ManagementObjectSearcher sMainDisk = new ManagementObjectSearcher();

                if (sMainDisk != null)
                {
                    // Asks only for PNPDeviceID and Signature; only Signature is read below.
                    sMainDisk.Query = new SelectQuery("Win32_DiskDrive",
                        "",
                        new String[] { "PNPDeviceID", "Signature" });
                    var physicalDrivs = sMainDisk.Get();
                    if (physicalDrivs != null)
                    {
                        var manageObject = physicalDrivs.GetEnumerator();
                        if (manageObject != null)
                        {
                            // Only the first drive returned is examined.
                            manageObject.MoveNext();
                            ManagementBaseObject managementObject = manageObject.Current;
                            if (managementObject != null && managementObject.Properties["signature"] != null && managementObject.Properties["signature"].Value != null)
                            {
                                SingleInstance.sDiskString = managementObject.Properties["signature"].Value.ToString().Trim();
                            }
                        }
                    }
                }

            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Sends the startup report and must run before the other reports, because it builds
        /// _reportMid, which they all reuse. The mid comes from sMachineId when present; otherwise
        /// from the Windows account name when lUid is 0, or from lUid itself. For an "External_Buy"
        /// source the mid is sMidInRegedit instead, and the matching External_Buy reports, the
        /// metric and the dated reports are also sent. A null sSourceFrom throws at the first
        /// IndexOf, and the catch then ends Start with nothing sent.
        /// </summary>
        public void Start(long lUid, string sLoginFrom, string sSourceFrom, string sMidInRegedit)
        {
            try
            {
                string machineString = "";
                if (sMachineId != null && sMachineId.Length > 0)
                {
                    machineString = sMachineId;
                }
                else
                {
                    if (lUid == 0)
                    {
                        machineString = WindowsIdentity.GetCurrent().Name;
                    }
                    else
                    {
                        machineString = lUid.ToString();
                    }
                }

                if (sSourceFrom.IndexOf("External_Buy") >= 0)
                {
                    // _reportMid is assigned before NormalEvent runs, so the mismatch event
                    // already carries the registry mid, though not yet the version, user or
                    // channel parameters added below.
                    _reportMid = "&mid=" + sMidInRegedit;
                    if (sMidInRegedit != sMachineIdInNewChannel)
                    {
                        string sepos = sSourceFrom + "/Exception/RegeditMid_CalMid_Differernt";
                        NormalEvent(sepos);
                    }
                }
                else
                {
                    _reportMid = "&mid=" + machineString;
                }

                if (null != sVerison && sVerison.Length > 0)
                {
                    _reportMid += string.Format("&iver={0}&uver={0}", sVerison);
                }

                if (lUid != 0)
                {
                    _reportMid = _reportMid + "&yyuid=" + lUid.ToString();
                }
                if (null != sSourceFrom && sSourceFrom.Length > 0)
                {
                    _reportMid = _reportMid + "&cha=" + sSourceFrom;
                }

                _reportMid += "&rso=desktop";

                string repstr = _newReporthuyapc + _reportMid + "&eid=startup";
                repstr = repstr + "&session_id=" + sSessionID;
                repstr = repstr + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string experimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                if (!string.IsNullOrEmpty(experimentString))
                {
                    repstr = repstr + "&oexp=" + experimentString;
                }

                // The timer starts before the first report is queued, so the first heartbeat
                // follows about 15 seconds after Start.
                if(null != _beatHeartTimer)
                {
                    _beatHeartTimer.Start();
                }
                HttpReport(repstr);

                // A login-mode report is sent only for a signed-in user (non-zero lUid), with
                // sLoginFrom appended to the event path.
                if (lUid != 0)
                {
                    string repstrLogin = _newReporthuyapc + _reportMid + "&eid=LoginMode/" + sLoginFrom;
                    repstrLogin = repstrLogin + "&session_id=" + sSessionID;
                    repstrLogin = repstrLogin + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    if (!string.IsNullOrEmpty(experimentString))
                    {
                        repstrLogin = repstrLogin + "&oexp=" + experimentString;
                    }
                    HttpReport(repstrLogin);
                }

                string repstrBuildInfo = _newReporthuyapc + _reportMid + "&eid=NetVersion/Net35";
                repstrBuildInfo = repstrBuildInfo + "&session_id=" + sSessionID;
                repstrBuildInfo = repstrBuildInfo + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                if (!string.IsNullOrEmpty(experimentString))
                {
                    repstrBuildInfo = repstrBuildInfo + "&oexp=" + experimentString;
                }
                HttpReport(repstrBuildInfo);

                if (sSourceFrom.IndexOf("External_Buy") >= 0)
                {
                    Start_Exteranl_Buy(lUid, sLoginFrom);
                    ExteranlBuyReportToTSDB(sMidInRegedit, sSourceFrom);
                    ReportByDate(sSourceFrom);
                }
                // Sent last, after the "External_Buy" branch, with the CPU and memory JSON placed
                // directly after "&prop=".
                string propValue = _getCpuAndMemoryInfo();
                NormalEvent("sys/get/deviceinfo&prop=" + propValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the Capacity of every memory module and converts bytes to whole gigabytes with
        /// integer division. Example: two modules of 8589934592 bytes give 17179869184 / 1024 /
        /// 1024 / 1024 = 16; a total of 3.5 GB gives 3. A capacity that can't be parsed, or any
        /// failed query, returns 0.
        /// </summary>
        private static int _getPhisicalMemory()
        {
            try
            {
                ManagementObjectSearcher query = new ManagementObjectSearcher();
                query.Query = new SelectQuery("Win32_PhysicalMemory ", "", new string[] { "Capacity" });
                ManagementObjectCollection.ManagementObjectEnumerator em = query.Get().GetEnumerator();
                long capacity = 0;
                while (em.MoveNext())
                {
                    ManagementBaseObject baseObj = em.Current;
                    if (baseObj.Properties["Capacity"].Value != null)
                    {
                        try
                        {
                            capacity += long.Parse(baseObj.Properties["Capacity"].Value.ToString());
                        }
                        catch
                        {
                            return 0;
                        }
                    }
                }
                // The division happens on the long total before the cast, so the int holds only
                // the gigabyte count.
                return (int)(capacity / 1024 / 1024 / 1024);
            }
            catch
            {

            }
            return 0;
        }

        /// <summary>
        /// Builds a small JSON object such as {"cpu":"Some_CPU_Name","memory":"16GB"}, leaving out
        /// the memory key when sPhisicalMemory is empty. Spaces in the CPU name become underscores,
        /// and the change is written back to the static sCPUName, so later callers see the
        /// underscored form.
        /// </summary>
        string _getCpuAndMemoryInfo()
        {
            string jsonString = "";
            try
            {
                jsonString += "{";
                sCPUName = sCPUName.Replace(' ', '_');
                jsonString += "\"cpu\":\"" + sCPUName + "\"";
                if (!string.IsNullOrEmpty(sPhisicalMemory))
                {
                    jsonString += ",";
                    jsonString += "\"memory\":\"" + sPhisicalMemory + "\"";
                }
                jsonString += "}";
            }
            catch
            {
            }
            return jsonString;
        }

        /// <summary>
        /// Repeats Start's startup, login-mode and build-info reports against the External_Buy base
        /// query string, reusing the _reportMid that Start has already built.
        /// </summary>
        void Start_Exteranl_Buy(long lUid, string sLoginFrom)
        {
            try
            {
                string repstr = _newReporthuyapc_External_Buy + _reportMid + "&eid=startup";
                repstr = repstr + "&session_id=" + sSessionID;
                repstr = repstr + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string experimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                if (!string.IsNullOrEmpty(experimentString))
                {
                    repstr = repstr + "&oexp=" + experimentString;
                }
                HttpReport(repstr);

                if (null != _beatHeartTimer)
                {
                    _beatHeartTimer.Start();
                }

                if (lUid != 0)
                {
                    string repstrLogin = _newReporthuyapc_External_Buy + _reportMid + "&eid=LoginMode/" + sLoginFrom;
                    repstrLogin = repstrLogin + "&session_id=" + sSessionID;
                    repstrLogin = repstrLogin + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    if (!string.IsNullOrEmpty(experimentString))
                    {
                        repstrLogin = repstrLogin + "&oexp=" + experimentString;
                    }
                    HttpReport(repstrLogin);
                }

                string repstrBuildInfo = _newReporthuyapc_External_Buy + _reportMid + "&eid=NetVersion/Net35";
                repstrBuildInfo = repstrBuildInfo + "&session_id=" + sSessionID;
                repstrBuildInfo = repstrBuildInfo + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                if (!string.IsNullOrEmpty(experimentString))
                {
                    repstrBuildInfo = repstrBuildInfo + "&oexp=" + experimentString;
                }
                HttpReport(repstrBuildInfo);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Sends the end report for the main channel and, when the source contains "External_Buy",
        /// for that channel too, then stops the heartbeat timer. Calling it before Start sends a
        /// report without the mid parameters, because _reportMid is still empty.
        /// </summary>
        public void End(string sSourceFrom)
        {
            try
            {
                //exit
                string repstr = _newReporthuyapc + _reportMid + "&eid=endup";
                repstr = repstr + "&session_id=" + sSessionID;
                repstr = repstr + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string experimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                if (!string.IsNullOrEmpty(experimentString))
                {
                    repstr = repstr + "&oexp=" + experimentString;
                }
                HttpReport(repstr);
                if (sSourceFrom.IndexOf("External_Buy") >= 0)
                {
                    End_Exteranl_Buy();
                }
                if (null != _beatHeartTimer && _beatHeartTimer.Enabled)
                {
                    _beatHeartTimer.Stop();
                }               
            }
            catch
            {
            }
        }

        void End_Exteranl_Buy()
        {
            try
            {
                string repstr = _newReporthuyapc_External_Buy + _reportMid + "&eid=endup";
                repstr = repstr + "&session_id=" + sSessionID;
                repstr = repstr + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string experimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                if (!string.IsNullOrEmpty(experimentString))
                {
                    repstr = repstr + "&oexp=" + experimentString;
                }
                HttpReport(repstr);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Timer callback, raised on a thread-pool thread every 15 seconds. The heartbeat includes
        /// the current key/value pairs from makeupHeartKey. It checks sSourceFromReportImpl, set in
        /// the constructor, rather than the source passed to Start, to decide whether to also send
        /// the External_Buy heartbeat.
        /// </summary>
        void OnBeatHeartEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                string repstr = _newReporthuyapc + _reportMid + "&eid=heartbeat" + makeupHeartKey();
                repstr = repstr + "&session_id=" + sSessionID;
                repstr = repstr + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string onlyDayExperimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                if (!string.IsNullOrEmpty(onlyDayExperimentString))
                {
                    repstr = repstr + "&oexp=" + onlyDayExperimentString;
                }
                HttpReport(repstr);

                if (this.sSourceFromReportImpl.IndexOf("External_Buy") >= 0)
                {
                    HeartBeat_Exteranl_Buy();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        void HeartBeat_Exteranl_Buy()
        {
            try
            {
                string repstr = _newReporthuyapc_External_Buy + _reportMid + "&eid=heartbeat" + makeupHeartKey();
                repstr = repstr + "&session_id=" + sSessionID;
                repstr = repstr + "&ati=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string onlyDayExperimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                if (!string.IsNullOrEmpty(onlyDayExperimentString))
                {
                    repstr = repstr + "&oexp=" + onlyDayExperimentString;
                }
                HttpReport(repstr);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends "click/" plus the event name, with eid_desc added only when a description is
        /// given. Unlike the startup and heartbeat reports, it doesn't append session_id or ati.
        /// </summary>
        public void ReportClickEvent(string sClickEvent, string sClickDes)
        {
            try
            {
                string repstr = _newReporthuyapc + _reportMid + "&eid=click/" + sClickEvent;
                if (null != sClickDes && sClickDes.Length != 0)
                {
                    repstr = repstr + "&eid_desc="+ sClickDes;
                }
                string onlyDayExperimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                if (!string.IsNullOrEmpty(onlyDayExperimentString))
                {
                    repstr = repstr + "&oexp=" + onlyDayExperimentString;
                }
                HttpReport(repstr);
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Sends sEventKey as the eid value exactly as given, so callers can append extra
        /// parameters in it, as Start does with "&amp;prop=".
        /// </summary>
        public void NormalEvent(string sEventKey)
        {
            try
            {
                string repstr = _newReporthuyapc + _reportMid + "&eid=" + sEventKey;
                string onlyDayExperimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                if (!string.IsNullOrEmpty(onlyDayExperimentString))
                {
                    repstr = repstr + "&oexp=" + onlyDayExperimentString;
                }
                HttpReport(repstr);
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// With bInsert true, the pair is added or an existing key's value is replaced; with
        /// bInsert false, the key is removed if present. A null key makes the dictionary throw,
        /// which the catch discards. Pairs whose value is empty are kept but left out of heartbeats
        /// by makeupHeartKey.
        /// </summary>
        public void InsertHeartKey(string sKey, string sValue, bool bInsert)
        {
            try
            {
                if (bInsert)
                {
                    _vHeartKey[sKey] = sValue;
                }
                else
                {
                    if (_vHeartKey.ContainsKey(sKey))
                    {
                        _vHeartKey.Remove(sKey);
                    }
                }
            }
            catch (System.Exception e)
            { }
        }

        /// <summary>
        /// Returns the UTF-8 MD5 digest as 32 lowercase hex characters, and "" for an empty input.
        /// If hashing throws, the error is posted to the message bus as a TafLog and the input is
        /// returned unhashed.
        /// </summary>
        private static string GetStringMD5(string OriString)
        {
            try
            {
                if (OriString.Length == 0)
                {
                    return "";
                }
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] result = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(OriString));
                StringBuilder codeBuilder = new StringBuilder();
                for (int i = 0; i < result.Length; i++)
                {
                    codeBuilder.Append(result[i].ToString("x2"));
                }
                return codeBuilder.ToString();
            }
            catch (System.Exception e)
            {
                CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(log);
            }

            return OriString;

        }

        /// <summary>
        /// Appends sguid (when the login proxy has a machine ID), the process ID, rep_times=1 and a
        /// sequence number, then queues the GET on the thread pool and returns at once. The request
        /// has a 10-second timeout, its body is read and discarded, and any failure in the worker
        /// is caught, so callers never see network errors.
        /// </summary>
        public static void HttpReport(string sReport)
        {
            try
            {
                if (null != NetImpl.Impl.loginProxy)
                {
                    string machineId = NetImpl.Impl.loginProxy.MachineId;
                    if (!string.IsNullOrEmpty(machineId))
                    {
                        sReport = sReport + "&sguid=" + machineId;
                    }
                }
                sReport = sReport + "&pro_uuid=" + Process.GetCurrentProcess().Id.ToString();
                sReport = sReport + "&rep_times=1";
                // The lock makes each report take a distinct rep_cnt even when the timer thread
                // and the caller report at the same time; the first report in a process gets 1,
                // the next 2, and so on.
                lock (SingleInstance.objCountLock)
                {
                    sReport = sReport + "&rep_cnt=" + SingleInstance.lCount.ToString();
                    SingleInstance.lCount++;
                }
                ThreadPool.QueueUserWorkItem((object state) =>
                {
                    try
                    {
                        if (state != null)
                        {
                            var request = (HttpWebRequest)HttpWebRequest.Create(state.ToString());
                            request.Method = "GET";
                            request.Timeout = 10000;
                            var response = (HttpWebResponse)request.GetResponse();

                            using (var streamReader = new StreamReader(response.GetResponseStream()))
                            {
                                streamReader.ReadToEnd();
                                response.Close();
                                streamReader.Close();
                            }
                        }
                    }
                    catch
                    {
                    }
                }, sReport);
            }
            catch (System.Exception e)
            { }
        }

        /// <summary>
        /// Shared by every instance; starting at 1 makes the first report's rep_cnt 1.
        /// </summary>
        private static long lCount = 1;
        static object objCountLock = new object();

        /// <summary>
        /// 制造心跳key,对于不需要心跳事件的key请插入0长度的字符串
        /// </summary>
        /// <returns></returns>
        private string makeupHeartKey()
        {
            string sHeartKey = "";
            try
            {
                // Locked while enumerating so the heartbeat thread reads a consistent set of keys.
                // Example: {"a":"1","b":""} yields "&a=1".
                lock (_vHeartKey)
                {
                    foreach (var item in _vHeartKey)
                    {
                        if (null != item.Key && item.Key.Length > 0 && item.Value.Length > 0)
                        {
                            sHeartKey = sHeartKey + "&" + item.Key + "=" + item.Value;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
            }
            return sHeartKey;
        }

        /// <summary>
        /// Sends a metric with two dimensions, startmid and startchannel, the current time in
        /// seconds and zero success and return codes, for the user ID from CenterInfo. The set is
        /// serialized by Wup.WupHelper.RespToBytes, and the byte list is handed to
        /// NetImpl.Impl.ReportQuality. A null mid sends nothing.
        /// </summary>
        private void ExteranlBuyReportToTSDB(string mid, string sSourceFrom)
        {
            try
            {
                if (null == mid){
                    return;
                }

                Metric metric = new Metric();
                metric.vDimension = new List<ZENTERIX.Dimension>();
                Dimension dimensionMid = new Dimension();
                dimensionMid.sName = "startmid";
                dimensionMid.sValue = mid;
                metric.vDimension.Add(dimensionMid);

                Dimension dimensionChannel = new Dimension();
                dimensionChannel.sName = "startchannel";
                dimensionChannel.sValue = sSourceFrom;
                metric.vDimension.Add(dimensionChannel);

                metric.vExLog = new List<ZENTERIX.Dimension>();

                metric.sMetricName = "pc.externalbuy.service";
                metric.eUnit = 15;

                // Subtracts a fixed tick offset from the current UTC ticks and divides by
                // 10,000,000 ticks per second, giving whole seconds counted from that offset.
                metric.iTS = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000;
                metric.iSuccess = 0;
                metric.iRetCode = 0;


                MetricSet metricSet = new MetricSet();
                metricSet.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                metricSet.vMetric = new List<Metric>();
                metricSet.vMetric.Add(metric);

                var byteList = Wup.WupHelper.RespToBytes(metricSet).ToList<byte>();

                if (null != byteList)
                {
                    NetImpl.Impl.ReportQuality(byteList);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the first non-empty product name and replaces its spaces with underscores, e.g.
        /// "Model X 100" becomes "Model_X_100", since the value goes straight into the machine
        /// query parameter.
        /// </summary>
        private static void _initDeviceName()
        {
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystemProduct");
                foreach (ManagementObject mo in mos.Get())
                {
                    sDeviceName = mo["Name"].ToString();
                    if (sDeviceName != "")
                    {
                        sDeviceName = sDeviceName.Replace(' ', '_');
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the first non-empty controller name; if every name is empty the field keeps the
        /// last one read.
        /// </summary>
        private static void _initGraphicsCard()
        {
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("root\\CIMV2", "select * from Win32_VideoController");

                foreach (ManagementObject mo in mos.Get())
                {
                    sGraphicsCard = mo["Name"].ToString();
                    if(!string.IsNullOrEmpty(sGraphicsCard))
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        string[] ReportTimes = { "ReportOne", "ReportTwo", "ReportThree", "ReportFour" };
        /// <summary>
        /// Sends between one and four dated reports, using the first reportCount names from
        /// ReportTimes. reportCount is (day of week + day of month) % 5, where Sunday is 0, with 0
        /// raised to 1. Example: Wednesday (3) the 12th gives 15 % 5 = 0, so only ReportOne is
        /// sent; Tuesday (2) the 15th gives 2, so ReportOne and ReportTwo are sent.
        /// </summary>
        void ReportByDate(string source)
        {
            try
            {
                if (ReportTimes.Length == 0)
                {
                    return;
                }
                int weekNum = (int)DateTime.Today.DayOfWeek;
                int dayNum = System.DateTime.Now.Day;
                if (dayNum <= 0)
                {
                    return;
                }
                int reportCount = (weekNum + dayNum) % 5;
                if (reportCount == 0)
                {
                    reportCount = 1;
                }
                if (reportCount > ReportTimes.Length)
                {
                    reportCount = ReportTimes.Length;
                }
                string onlyDayExperimentString = ExperimentInfo.Instance().sMergeExpInfoString;
                for (int i = 0; i < reportCount; ++i)
                {
                    string period = ReportTimes[i];
                    // The event path starts with the full source string, e.g.
                    // "&eid=<source>/ReportByDate/ReportTwo".
                    string suffix = "&eid=" + source + "/ReportByDate/";
                    string repstr = string.Empty;
                    repstr = _newReporthuyapc_External_Buy + _reportMid + suffix + period;
                    if (!string.IsNullOrEmpty(onlyDayExperimentString))
                    {
                        repstr = repstr + "&oexp=" + onlyDayExperimentString;
                    }
                    HttpReport(repstr);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Empty until Start builds it; reports sent earlier carry no mid, version, user or channel
        /// parameters.
        /// </summary>
        private string _reportMid = "";
        /// <summary>
        /// Heartbeat key/value pairs maintained through InsertHeartKey and read by makeupHeartKey
        /// on the timer thread.
        /// </summary>
        private Dictionary<string, string> _vHeartKey = new Dictionary<string, string>();

        private static string sMacString = "";
        private static string sBordString = "";
        private static string sCpuString = "";
        private static string sDiskString = "";
        private static string sMachineId = "";
        private static string sMachineIdInNewChannel = "";
        /// <summary>
        /// Default reported when the entry assembly's version can't be read.
        /// </summary>
        private static string sVerison = "0.0.0.0";
        private static string sOSVersion = "";
        private static string sCPUName = "";
        private static string sPhisicalMemory = "";
        private static string sDeviceName = "";
        private static string sGraphicsCard = "";

        /// <summary>
        /// Base query strings for the main and External_Buy channels; the constructor appends os,
        /// machine and screen size, and each report adds its own eid and the shared _reportMid.
        /// </summary>
        private string _newReporthuyapc = "http://stats.example/d.gif?act=/event&pro=zenterix_pcexe&dty=live&rid=ods_action_log";
        private string _newReporthuyapc_External_Buy = "http://stats.example/d.gif?act=/event&pro=zenterix_uwp&dty=live&rid=ods_action_log";
        private string sSourceFromReportImpl = "";

        /// <summary>
        /// Created in the constructor, started by Start and stopped by End; a null value skips both
        /// the start and the stop.
        /// </summary>
        System.Timers.Timer _beatHeartTimer = null;
    }
}
