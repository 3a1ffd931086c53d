/*
 * Builds usage-event reports as HTTP GET query strings and sends them. The singleton's constructor
 * puts the fixed product fields in m_sBaseUrl. InitWelriTo later appends OS version, machine id,
 * screen size, a session id and the executable version on a background task. Each
 * ReportEventWithPropParam call then adds the event id, description, a JSON property object and a
 * timestamp before sending. Device and guid values are cached in private fields: a non-empty
 * cached value is reused, and an empty result is looked up again on the next call. Reports sent
 * before InitWelriTo's task finishes carry no device fields.
 */
using BelvaTra.LibCurl;
using SeldaRex.Utility;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows;

using Microsoft.Win32;

namespace SeldaRex.Model
{
    /// <summary>
    /// Sends usage events as GET requests to a fixed log endpoint, with device fields appended once
    /// by InitWelriTo and per-event fields added on each report.
    /// </summary>
    class WelriToHelper
    {
        #region Singleton

        /// <summary>
        /// Lazy's default mode runs the factory once even when several threads read Instance at the
        /// same time.
        /// </summary>
        private static Lazy<WelriToHelper> _lazeInstance = new Lazy<WelriToHelper>(() => { return new WelriToHelper(); });

        private WelriToHelper()
        {
            try
            {
                // The base URL holds only the fixed product and channel fields; InitWelriTo appends
                // the device fields later.
                m_sBaseUrl = string.Format("{0}&pro={1}&dty=live&rid=ods_action_log&cha={2}", "http://log.example/d.gif?act=/event", "zenterix_pcexe", "zenterix");
            }
            catch (Exception ex)
            {
                LogUtils.Error(sModule, ex.Message);
            }
        }

        public static WelriToHelper Instance => _lazeInstance.Value;

        #endregion


        #region Function
        /// <summary>
        /// 调用底层接口获取系统版本信息
        /// </summary>
        /// <param name="dwMajor"></param>
        /// <param name="dwMinor"></param>
        /// <param name="dwBuildNumber"></param>
        /// <returns></returns>
        [DllImport("ntdll.dll", EntryPoint = "RtlGetNtVersionNumbers", CharSet = CharSet.Auto)]
        public static extern IntPtr RtlGetNtVersionNumbers(ref int dwMajor, ref int dwMinor, ref int dwBuildNumber);

        /// <summary>
        /// 获取操作系统版本
        /// </summary>
        /// <returns>string: 操作系统版本号</returns>
        private string GetOsVersion()
        {
            try
            {
                // Runs only on the first call, because a successful pass always leaves at least
                // the "(major.minor.build)" part, so sOSVersion is non-empty afterwards.
                if (string.IsNullOrEmpty(sOSVersion))
                {
                    int major = 0;
                    int minor = 0;
                    int build = 0;
                    RtlGetNtVersionNumbers(ref major, ref minor, ref build);

                    // Keeps only the low 16 bits of the build value before formatting.
                    build &= 0xffff;
                    string version = string.Format("({0}.{1}.{2})", major, minor, build);

                    string osVer = "";
                    // Each major/minor pair with no case here leaves osVer empty, giving just the
                    // bracketed numbers; for example 6.0 with build 6002 yields "(6.0.6002)",
                    // while 6.1 with build 7601 yields "win7sp1(6.1.7601)".
                    if (major == 5)
                    {
                        osVer = "winxp";
                    }
                    else if (major == 6)
                    {
                        if (minor == 1)
                        {
                            osVer = build == 7601 ? "win7sp1" : "win7";
                        }

                        if (minor == 2)
                        {
                            osVer = "win8";
                        }

                        if (minor == 3)
                        {
                            osVer = "win8.1";
                        }
                    }
                    else if (major == 10)
                    {
                        osVer = "win10";
                    }
                    sOSVersion = osVer + version;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(sModule, ex.Message);
            }
            return sOSVersion;
        }
        
        /// <summary>
        /// 获取当前机器id
        /// </summary>
        /// <returns></returns>
        public string GetMachineId()
        {
            try
            {
                // If the file exists but its check fails, sMid stays "" and the registry is not
                // read; the next call tries the file again.
                if (string.IsNullOrEmpty(sMid))
                {
                    string sConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZenterixPCLive\\Config\\";
                    string sFilePath = string.Format("{0}{1}", sConfigPath, "machineid.json");

                    //先从文件中获取机器id防止修改注册表带来的影响
                    if (File.Exists(sFilePath))
                    {
                        sMid = HandleJsonValue(sFilePath);
                    }
                    else
                    {
                        //兼容老版本直接从注册表读取
                        string sn = (Environment.Is64BitOperatingSystem) ? "SOFTWARE\\WOW6432Node\\ZenterixPc\\DaldeVio" : "\\SOFTWARE\\ZenterixPc\\DaldeVio";

                        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(sn, false))
                        {
                            if (key != null)
                            {
                                // If the key exists but has no machineid value, ToString on null
                                // throws, and the catch logs it and leaves sMid empty.
                                sMid = key.GetValue("machineid").ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(sModule, ex.Message);
            }

            return sMid;
        }

        /// <summary>
        /// Expects content shaped like {"Mark":"...","Value":"..."} with Mark first. The value is
        /// returned only when Mark equals the lowercase hex MD5 of value plus g__belvatra__.
        /// Otherwise "" is returned.
        /// </summary>
        private string HandleJsonValue(string sJsonFileUrl)
        {
            string sRealResult = "";
            try
            {
                if (File.Exists(sJsonFileUrl))
                {
                    string sContent = "";
                    using (StreamReader sr = new StreamReader(sJsonFileUrl))
                    {
                        sContent = sr.ReadToEnd();
                    }

                    // Content of 10 characters or fewer is ignored and "" is returned.
                    if (sContent != null && sContent.Length > 10)
                    {
                        sContent = sContent.Replace("\r", "");
                        sContent = sContent.Replace("\n", "");

                        //截取mark和value
                        int iIndex = sContent.IndexOf(',');
                        string sMark = sContent.Substring(0, iIndex);
                        // These replacements remove the key name, braces, quotes and colons,
                        // leaving only the bare text on each side.
                        sMark = sMark.Replace("Mark", "");
                        sMark = sMark.Replace("{", "");
                        sMark = sMark.Replace("\"", "");
                        sMark = sMark.Replace(":", "");

                        string sValue = sContent.Substring(iIndex + 1);
                        sValue = sValue.Replace("Value", "");
                        sValue = sValue.Replace("}", "");
                        sValue = sValue.Replace("\"", "");
                        sValue = sValue.Replace(":", "");
                        // The value is salted with the static suffix before hashing, so the mark
                        // only matches a hash made with the same suffix.
                        string sCurrMark = sValue + g__belvatra__;
                        //验证签名
                        if (GetStringMD5(ref sCurrMark) == sMark)
                        {
                            sRealResult = sValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(sModule, ex.Message);
            }

            return sRealResult;

        }

        /// <summary>
        /// 获取md5签名
        /// </summary>
        /// <param name="oriString"></param>
        /// <returns></returns>
        private string GetStringMD5(ref string oriString)
        {
            try
            {
                // Null, empty or whitespace input gives "", which never equals a 32-character hash
                // in HandleJsonValue.
                if (string.IsNullOrWhiteSpace(oriString))
                {
                    return "";
                }

                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] hashPWD = md5.ComputeHash(Encoding.UTF8.GetBytes(oriString));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hashPWD)
                {
                    // Each of the 16 MD5 bytes becomes two lowercase hex digits, so the result is
                    // always 32 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                LogUtils.Error(sModule, ex.Message);
            }

            // Reached only when hashing throws; the input is returned unchanged.
            return oriString;
        }

        /// <summary>
        /// 获取当前程序版本
        /// </summary>
        /// <returns></returns>
        private string GetExeVersion()
        {
            try
            {
                if (!string.IsNullOrEmpty(sExeVersion))
                {
                    return sExeVersion;
                }

                // Reads the file version resource of the executing assembly's file; FileVersion
                // can be null, in which case the next call reads it again.
                var fi = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);

                sExeVersion = fi.FileVersion;
            }
            catch (Exception ex)
            {
                LogUtils.Error(sModule, ex.Message);
            }

            return sExeVersion;
        }

        /// <summary>
        /// 读取guid
        /// </summary>
        /// <returns></returns>
        public string GetGuid()
        {
            try
            {
                if (!string.IsNullOrEmpty(sGuid))
                {
                    return sGuid;
                }

                string sFilepath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZenterixPCLive\\Config\\", "guid");

                if (File.Exists(sFilepath))
                {
                    using (StreamReader sr = new StreamReader(sFilepath))
                    {
                        // The whole file text is used as is, including any trailing newline, and
                        // is put into the sguid parameter of every report.
                        sGuid = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(sModule, ex.Message);
            }

            return sGuid;
        }

        public void InitWelriTo()
        {
            // Runs in the background and returns at once, so callers cannot tell when the device
            // fields have been appended.
            Task.Run(() =>
            {
                try
                {
                    string osVer = GetOsVersion();
                    string sMid = GetMachineId();
                    double width = SystemParameters.PrimaryScreenWidth;
                    double height = SystemParameters.PrimaryScreenHeight;
                    // A new session id is made on each call: a random GUID plus a local timestamp.
                    string sSession = Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    string sExeVer = GetExeVersion();

                    // machine and mid both take the machine id, and iver and uver both take the
                    // executable version.
                    string sOsParam = string.Format("&os={0}&machine={1}&mid={1}&sre={2}*{3}&session_id={4}&iver={5}&uver={5}&rso=desktop", osVer, sMid, width, height, sSession, sExeVer);

                    // Appends to the shared base URL, so each further call to InitWelriTo adds
                    // another copy of these fields.
                    Instance.m_sBaseUrl += sOsParam;
                    LogUtils.Log(sModule, string.Format("Init WelriTo,osver={0},sMid={1},screen={2}*{3},sSession={4},exever={5}",
                        osVer, sMid, width, height, sSession, sExeVer));
                }
                catch (Exception ex)
                {
                    LogUtils.Error(sModule, ex.Message);
                }
            });
        }

        public void ReportEventWithPropParam(string sEvent, string sDesc, List<Tuple<string, string>> vEventParams)
        {
            // Each report is sent on its own task, so the order in which reports arrive is not
            // guaranteed and exceptions never reach the caller.
            Task.Run(async () =>
               {
                   try
                   {
                       string sParam = "";
                       if (!string.IsNullOrEmpty(sEvent))
                       {
                           sParam += "&eid=" + sEvent;
                       }
                       if (!string.IsNullOrEmpty(sDesc))
                       {
                           sParam += "&eid_desc=" + HttpUtility.UrlEncode(sDesc);
                       }
                       if (vEventParams != null && vEventParams.Count > 0)
                       {
                           sParam += "&prop=";

                           StringBuilder sb = new StringBuilder();
                           sb.Append("{");
                           for (int i = 0; i < vEventParams.Count; i++)
                           {
                               // A value starting with '[' is inserted raw as a JSON array, and
                               // any other value is quoted. For example, ("a","1") and ("b","[2]")
                               // give {"a":"1","b":[2]}, which is then URL-encoded as the prop
                               // value.
                               if (vEventParams[i].Item2.StartsWith('['))
                               {
                                   sb.Append("\"" + vEventParams[i].Item1 + "\":" + vEventParams[i].Item2);
                               }
                               else
                               {
                                   sb.Append("\"" + vEventParams[i].Item1 + "\":\"" + vEventParams[i].Item2 + "\"");
                               }

                               if (i + 1 < vEventParams.Count)
                               {
                                   sb.Append(",");
                               }
                           }
                           sb.Append("}");

                           sParam += HttpUtility.UrlEncode(sb.ToString());
                       }

                       // yyuid is always 0 here, and ati is a local timestamp with no separators.
                       string sCurr = string.Format("&yyuid={0}{1}&ati={2}", 0, sParam, DateTime.Now.ToString("yyyyMMddHHmmss"));
                       string sGuid = GetGuid();
                       string sCompleteUrl = string.Format("{0}{1}&sguid={2}", m_sBaseUrl, sCurr, sGuid);

                       // m_iError counts exceptions from sending. While it is below 3, HttpClient
                       // is used, and each successful response lowers it by one. A non-success
                       // status neither raises nor lowers it.
                       if (m_iError < 3)
                       {
                           using (HttpClient hc = new HttpClient())
                           {
                               hc.Timeout = TimeSpan.FromSeconds(60);//HttpClient默认超时时间100秒
                               using (HttpResponseMessage hrm = await hc.GetAsync(sCompleteUrl))//异步模式
                               {
                                   if (hrm.IsSuccessStatusCode && m_iError > 0)
                                   {
                                       m_iError--;
                                   }
                               }
                           }
                       }
                       else
                       {
                           // This branch passes only the event part sCurr, without m_sBaseUrl or
                           // sguid, and does not touch m_iError except through an exception.
                           LibCurlService.Instance.SimpleHttpRequest(sCurr, false);
                       }
                   }
                   catch (Exception ex)
                   {
                       // Any exception in this task, including a timeout after 60 seconds, counts
                       // toward the switch to LibCurlService at 3.
                       m_iError++;
                       LogUtils.Error(sModule, ex.Message);
                   }
               });
        }

        #endregion


        #region Private Member
        /// <summary>
        /// Used only as the module tag for LogUtils entries.
        /// </summary>
        private string sModule = "RepeatabilityHttpServer";
        /// <summary>
        /// Shared by all report tasks and read and written without a lock.
        /// </summary>
        private int m_iError = 0;
        /// <summary>
        /// Set by the constructor and extended once per InitWelriTo call; every report URL starts
        /// with it.
        /// </summary>
        private string m_sBaseUrl = "";
        private string sOSVersion = "";
        private string sMid = "";
        private string sExeVersion = "";
        private string sGuid = "";
        /// <summary>
        /// Salt appended to the machine id before its MD5 is compared with the stored mark.
        /// </summary>
        static readonly string g__belvatra__ = "__belvatra@#__";

        #endregion
    }
}
