/*
 * Computes a per-machine identifier and sends update events as HTTP GET requests tagged with it.
 * The constructor fills static strings from WMI (network adapter MAC, processor id, baseboard
 * serial, first disk signature), appends the current Windows account name and keeps the MD5 hex of
 * the result. NormalEvent then adds that id to each event. The strings are static, so all
 * instances share them and each construction reruns the queries. No method throws: failures leave
 * parts empty or drop the request.
 */
using System;
using System.IO;
using System.Management;
using System.Net;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace Zenterix.UpdatePlugin.Report
{
    public class SingleInstance
    {
        /// <summary>
        /// Empty until the constructor runs; a part whose query fails or finds nothing stays empty
        /// and simply drops out of the concatenation.
        /// </summary>
        static string sMacString = "";
        static string sCpuString = "";
        static string sBordString = "";
        static string sDiskString = "";
        static string sMachineId = "";

        /// <summary>
        /// Base query strings; NormalEvent appends the mid and eid parameters to each one.
        /// </summary>
        private string _reporthuyapc = "http://report1.example/c.gif?act=/event&pro=zenterix_pcexe&dty=live";
        private string _newReportZenterixPC = "http://report2.example/d.gif?act=/event&pro=zenterix_pcexe&dty=live&rid=ods_action_log";

        public SingleInstance()
        {
            _initMidString();
            // The order is MAC, CPU, disk, board, then account name, so changing it changes every
            // machine's id.
            sMachineId = sMacString + sCpuString + sDiskString + sBordString + WindowsIdentity.GetCurrent().Name;
            sMachineId = GetStringMD5(sMachineId);
        }

        /// <summary>
        /// One try covers all four queries, so an exception in an early one, such as a null
        /// MacAddress, also leaves the later strings unset.
        /// </summary>
        private static void _initMidString()
        {
            try
            {
                ManagementClass mParentClass = new ManagementClass("Win32_NetworkAdapterConfiguration");

                if (mParentClass != null)
                {
                    ManagementObjectCollection mParentCol = mParentClass.GetInstances();
                    if (mParentCol != null)
                    {
                        foreach (ManagementObject mParentObj in mParentCol)
                        {
                            // Only IP-enabled adapters count, and the first one with a non-empty
                            // MAC wins.
                            if ((bool)mParentObj["IPEnabled"])
                            {
                                sMacString = mParentObj["MacAddress"].ToString();
                                if (sMacString.Length > 0) break;
                            }
                        }
                    }
                }

                ManagementClass mc = new ManagementClass("win32_processor");

                if (mc != null)
                {
                    ManagementObjectCollection moc = mc.GetInstances();
                    if (moc != null)
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            // Takes the first processor that reports a non-empty id.
                            sCpuString = mo.Properties["processorid"].Value.ToString();
                            if (sCpuString.Length > 0)
                                break;
                        }
                    }
                }

                ManagementClass baseClass = new ManagementClass("Win32_BaseBoard");

                if (baseClass != null)
                {
                    ManagementObjectCollection baseCol = baseClass.GetInstances();
                    if (baseCol != null)
                    {
                        foreach (ManagementObject objMO in baseCol)
                        {
                            sBordString += objMO.Properties["SerialNumber"].Value.ToString();
                            if (sBordString.Length > 0) break;
                        }
                    }

                }

                ManagementObjectSearcher searcher = new ManagementObjectSearcher();

                if (searcher != null)
                {
                    // Only the first disk returned is read, and only its signature property is
                    // used.
                    searcher.Query = new SelectQuery("Win32_DiskDrive", "", new string[] { "PNPDeviceID", "Signature" });
                    ManagementObjectCollection searcherSeria = searcher.Get();

                    if (searcherSeria != null)
                    {
                        ManagementObjectCollection.ManagementObjectEnumerator mObj = searcherSeria.GetEnumerator();
                        if (null != mObj)
                        {
                            mObj.MoveNext();

                            ManagementBaseObject mDevice = mObj.Current;
                            if (mDevice != null)
                            {
                                if (mDevice.Properties["signature"] != null && mDevice.Properties["signature"].Value != null)
                                {
                                    sDiskString = mDevice.Properties["signature"].Value.ToString().Trim();
                                }
                            }
                        }
                    }


                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sends the two requests one after the other on the caller's thread, each blocking for up
        /// to the 3-second timeout; key "Start" gives eid=UpdateVersion/Start.
        /// </summary>
        public void NormalEvent(string sEventKey)
        {
            try
            {
                HttpReport(_reporthuyapc + "&mid=" + sMachineId + "&eid=UpdateVersion/" + sEventKey);
                HttpReport(_newReportZenterixPC + "&mid=" + sMachineId + "&eid=UpdateVersion/" + sEventKey);
            }
            catch (Exception )
            {

            }
        }

        /// <summary>
        /// Null or empty input is ignored; the body is read fully and discarded, and any network or
        /// HTTP error is dropped.
        /// </summary>
        public static void HttpReport(string sReport)
        {
            try
            {
                if (string.IsNullOrEmpty(sReport)) return;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sReport);
                request.Method = "GET";
                request.Timeout = 3000;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream());
                sr.ReadToEnd();
                response.Close();
                sr.Close();
            }
            catch (Exception )
            {

            }
        }

        /// <summary>
        /// Returns 32 lowercase hex chars, two per hash byte via "x2"; empty input gives "", and a
        /// null input reaches the catch and comes back as null.
        /// </summary>
        private static string GetStringMD5(string OriString)
        {
            try
            {
                if (OriString.Length == 0)
                    return "";

                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(OriString));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception )
            {
            }
            return OriString;
        }
    }
}
