/*
 * Reads hardware details through WMI and caches each in a field of the instance: the baseboard
 * serial, processor ID and name, the first drive's signature, the MAC of an IP-enabled adapter,
 * the video controller name, the computer system product name and total installed memory. Most
 * getters query only while their field is still empty (or zero for memory), so the first call pays
 * the WMI cost and later calls return the stored value, while an empty result makes the next call
 * query again. GetDeviceName queries on every call. Exceptions are caught, so callers get an empty
 * string or 0 instead of an error.
 */
using System;
using System.Linq;
using System.Management;

namespace BelvaTra.ManagentAgent
{
    /// <summary>
    /// 通过Windows系统组件Windows Management Instrumentation (WMI) 获取机器信息
    /// </summary>
    public class ManagentProxy : BelvaTra.Management.Interface.IManagerAgent
    {
        /// <summary>
        /// Cached results; an empty string means the value has not been obtained yet, which makes
        /// the matching getter run its WMI query again.
        /// </summary>
        private string m_sMacString = "";
        private string m_sBoardString = "";
        private string m_sCpuString = "";
        private string m_sCpuName = "";
        private string m_sDiskString = "";
        private string m_sGraphicsCard = "";
        private string m_sDeviceName = "";
        //物理内存大小
        private int m_iPhysicalMemory = 0;

        /// <summary>
        /// Log directory or category name passed as the first argument to every LogUtils.Log call
        /// in this class.
        /// </summary>
        private string m_logDir = "BelvaTra.ManagentAgent";

        /// <summary>
        /// 获取主板序列号
        /// </summary>
        /// <returns></returns>
        public override string GetBoard()
        {
            // DateTime ticks are 100 ns, so dividing the tick difference by 10000 gives
            // milliseconds, e.g. 2,500,000 ticks / 10000 = 250 ms.
            long timeStamp = DateTime.Now.Ticks;
            if (string.IsNullOrEmpty(m_sBoardString))
            {
                try
                {
                    ManagementClass manageClass = new ManagementClass("Win32_BaseBoard");
                    if (manageClass != null)
                    {
                        ManagementObjectCollection nImageCollection = manageClass.GetInstances();
                        if (nImageCollection != null)
                        {
                            foreach (ManagementObject m in nImageCollection)
                            {
                                // The field is overwritten for each baseboard instance, and the
                                // loop stops at the first non-empty serial; if none is found the
                                // field stays empty and the next call queries again.
                                m_sBoardString = m.Properties["SerialNumber"].Value.ToString();
                                if (m_sBoardString.Length > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch
                {

                }

                // Timing is logged only when the query actually ran, not when the cached value is
                // returned.
                Net.NetService.LogInfo(string.Format("take time111 ={0}ms", (DateTime.Now.Ticks - timeStamp) / 10000), 2);
            }
            return m_sBoardString;
        }

        /// <summary>
        /// 获取CPU序列号
        /// </summary>
        /// <returns></returns>
        public override string GetCPU()
        {
            long timeStamp = DateTime.Now.Ticks;
            if (string.IsNullOrEmpty(m_sCpuString))
            {
                try
                {
                    ManagementClass manageClass = new ManagementClass("win32_processor");
                    if (manageClass != null)
                    {
                        ManagementObjectCollection nImageCollection = manageClass.GetInstances();
                        if (nImageCollection != null)
                        {
                            foreach (ManagementObject m in nImageCollection)
                            {
                                // Takes the processor ID of the first enumerated processor that
                                // has a non-empty one, so on machines with several processors only
                                // that first ID is kept.
                                m_sCpuString = m["processorid"].ToString();
                                if (m_sCpuString.Length > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch
                {

                }

                Net.NetService.LogInfo(string.Format("take time222 ={0}ms", (DateTime.Now.Ticks - timeStamp) / 10000), 2);
            }
            return m_sCpuString;
        }

        /// <summary>
        /// 获取CPU名称
        /// </summary>
        /// <returns></returns>
        public override string GetCPUName()
        {

            long timeStamp = DateTime.Now.Ticks;


            if (string.IsNullOrEmpty(m_sCpuName))
            {
                // Prefix for the exception log message below.
                string tag = "WMI";
                try
                {
                    ManagementClass manageClass = new ManagementClass("win32_processor");
                    if (manageClass != null)
                    {
                        ManagementObjectCollection nImageCollection = manageClass.GetInstances();
                        if (nImageCollection != null)
                        {
                            foreach (ManagementObject m in nImageCollection)
                            {
                                m_sCpuName = m["Name"].ToString();
                                if (m_sCpuName.Length > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.LogUtils.Log(m_logDir, tag + " GetCPUName() Exception: " + ex.Message, 2);

                }
                // Elapsed time is logged whether or not the query threw.
                Net.NetService.LogInfo(
                 string.Format("take time ={0}ms", (DateTime.Now.Ticks - timeStamp) / 10000), 2);
                // Logs whether a name was found, so an empty result also leaves a trace in the
                // log.
                if (string.IsNullOrEmpty(m_sCpuName))
                {
                    Log.LogUtils.Log(m_logDir, "GetCPUName() Empty", 2);
                }
                else
                {
                    Log.LogUtils.Log(m_logDir, "GetCPUName() succeeded: " + m_sCpuName, 2);
                }
            }


            return m_sCpuName;
        }

        /// <summary>
        /// 获取磁盘序列号
        /// </summary>
        /// <returns></returns>
        public override string GetDisk()
        {
            long timeStamp = DateTime.Now.Ticks;

            if (string.IsNullOrEmpty(m_sDiskString))
            {
                try
                {
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher();
                    if (searcher != null)
                    {
                        // Reads only the PNPDeviceID and Signature properties of Win32_DiskDrive,
                        // with an empty condition so every drive is returned.
                        searcher.Query = new SelectQuery("Win32_DiskDrive", "", new string[] { "PNPDeviceID", "Signature" });

                        ManagementObjectCollection objectCollection = searcher.Get();
                        if (objectCollection != null)
                        {
                            ManagementObjectCollection.ManagementObjectEnumerator enumerator = objectCollection.GetEnumerator();
                            if (enumerator != null)
                            {
                                // Only the first drive the enumerator yields is examined; other
                                // drives are never read.
                                enumerator.MoveNext();
                                ManagementBaseObject obj = enumerator.Current;
                                // A drive without a signature value leaves the field empty, so the
                                // next call repeats the query.
                                if (obj != null && obj.Properties["signature"] != null && obj.Properties["signature"].Value != null)
                                {
                                    // The signature value is turned into its string form and
                                    // trimmed before caching.
                                    m_sDiskString = obj.Properties["signature"].Value.ToString().Trim();
                                }
                            }
                        }
                    }

                }
                catch
                {
                }

                Net.NetService.LogInfo(string.Format("take time3331 ={0}ms", (DateTime.Now.Ticks - timeStamp) / 10000), 2);
            }
            return m_sDiskString.ToString();
        }

        /// <summary>
        /// 获取Mac地址
        /// </summary>
        /// <returns></returns>
        public override string GetMac()
        {
            long timeStamp = DateTime.Now.Ticks;
            if (string.IsNullOrEmpty(m_sMacString))
            {
                try
                {
                    ManagementClass manageClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                    if (manageClass != null)
                    {
                        ManagementObjectCollection nImageCollection = manageClass.GetInstances();
                        if (nImageCollection != null)
                        {
                            foreach (ManagementObject x in nImageCollection)
                            {
                                // Only adapters with IPEnabled set are considered, and the first
                                // of them with a non-empty MacAddress supplies the cached value.
                                if ((bool)x["IPEnabled"])
                                {
                                    m_sMacString = x["MacAddress"].ToString();
                                    if (m_sMacString.Length > 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }

                // Elapsed milliseconds of the MAC lookup, logged only when the query ran.
                Net.NetService.LogInfo(string.Format("take time4444 ={0}ms", (DateTime.Now.Ticks - timeStamp) / 10000), 2);
            }


            return m_sMacString;
        }

        /// <summary>
        /// 获取显卡名称
        /// </summary>
        /// <returns></returns>
        public override string GetGraphicsCard()
        {

            if (string.IsNullOrEmpty(m_sGraphicsCard))
            {
                try
                {
                    // Queries every column of Win32_VideoController in the root\CIMV2 namespace;
                    // the first controller with a non-empty Name is kept.
                    foreach (ManagementObject mo in new ManagementObjectSearcher("root\\CIMV2", @"select * from Win32_VideoController").Get())
                    {

                        m_sGraphicsCard = mo["Name"].ToString();
                        if (!string.IsNullOrEmpty(m_sGraphicsCard))
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.LogUtils.Log(m_logDir, "GetGraphicsCard() Exception: " + ex.Message, 2);
                }
                // Unlike the serial-number getters, this one records a success or empty result
                // through LogUtils instead of a timing line.
                if (string.IsNullOrEmpty(m_sGraphicsCard))
                {
                    Log.LogUtils.Log(m_logDir, "GetGraphicsCard() Empty", 2);
                }
                else
                {
                    Log.LogUtils.Log(m_logDir, "GetGraphicsCard() succeed: " + m_sGraphicsCard, 2);
                }
            }
            return m_sGraphicsCard;
        }

        /// <summary>
        /// 获取设备名称
        /// </summary>
        /// <returns></returns>
        public override string GetDeviceName()
        {
            try
            {
                // No cache check here, so every call re-queries and overwrites the field; if the
                // query throws, the previous value is returned.
                foreach (ManagementObject mo in new ManagementObjectSearcher("root\\CIMV2", @"SELECT * FROM Win32_ComputerSystemProduct").Get())
                {
                    m_sDeviceName = mo["Name"].ToString();
                    if (!string.IsNullOrEmpty(m_sDeviceName))
                    {
                        // Spaces become underscores, e.g. "Model X 15" becomes "Model_X_15"; names
                        // are changed only when non-empty.
                        m_sDeviceName = m_sDeviceName.Replace(' ', '_');
                        break;
                    }
                }
            }
            catch { }
            return m_sDeviceName;
        }

        /// <summary>
        /// 物理内存的大小（G）
        /// </summary>
        /// <returns></returns>
        public override int GetPhysicalMemory()
        {
            try
            {
                // Zero means not yet computed, so a total that rounds down to 0 GiB makes every
                // call query again.
                if (this.m_iPhysicalMemory == 0)
                {
                    var mos = new ManagementObjectSearcher();
                    // Requests only the Capacity property of each memory module.
                    mos.Query = new SelectQuery("Win32_PhysicalMemory ", "", new string[] { "Capacity" });
                    ManagementObjectCollection.ManagementObjectEnumerator em = mos.Get().GetEnumerator();

                    //计算物理内存大小
                    long totalCapacity = 0;
                    // Sums the Capacity of every module the query returns.
                    while (em.MoveNext())
                    {
                        ManagementBaseObject baseObj = em.Current;
                        if (baseObj.Properties["Capacity"].Value != null)
                        {
                            try
                            {
                                // Capacity is a byte count; if a value cannot be parsed the loop
                                // stops and the modules summed so far are kept as the total.
                                totalCapacity += long.Parse(baseObj.Properties["Capacity"].Value.ToString());
                            }
                            catch
                            {
                                break;
                            }
                        }
                    }

                    // Integer division truncates to whole GiB, e.g. two modules of 8589934592
                    // bytes give 17179869184 / 1073741824 = 16, while 12.5 GiB in total gives 12.
                    this.m_iPhysicalMemory = (int)(totalCapacity / 1024 / 1024 / 1024);//换算成G
                }


            }
            catch
            {
            }

            // Returns 0 when the query failed before any total was stored.
            return m_iPhysicalMemory;
        }
    }
}
