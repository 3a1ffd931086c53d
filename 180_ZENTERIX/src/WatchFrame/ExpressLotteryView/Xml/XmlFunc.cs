/*
 * Keeps a per-user yes/no flag for showing a pay message box. Values are cached in a dictionary
 * and stored through the Win32 private-profile functions, so the file is INI-formatted even though
 * its name ends in .xml. The constructor works out the file path under the roaming
 * application-data folder and creates the folder if it is missing. Reads check the cache first,
 * and writes update the cache before the file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

namespace Zenterix.WatchFrame.ExpressLotteryView.Xml
{
    /// <summary>
    /// P/Invoke declarations for the kernel32 functions that read and write INI-style files.
    /// </summary>
    class Win32
    {        
        [DllImport("Kernel32.dll")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("Kernel32.dll")]
        public static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
    }


    class XmlFunc
    {
        public bool IsShowPayMsgBox { get; private set; } = true;

        /// <summary>
        /// Cache from user id to flag, filled by reads that find a value and by every save.
        /// </summary>
        public Dictionary<long, bool> ExpressLotteryShowPayMsgBox = new Dictionary<long, bool>();

        string ExpressLotteryXmlPath = "";
        internal XmlFunc()
        {
            try
            {
                // Combines the roaming application-data folder with a settings subfolder and
                // creates that folder if it is missing.
                string ZenterixPcSettingFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc\\Setting");
                if (!Directory.Exists(ZenterixPcSettingFolder))
                {
                    Directory.CreateDirectory(ZenterixPcSettingFolder);
                }
                ExpressLotteryXmlPath = ZenterixPcSettingFolder + "\\LocalExpressLotterySettingEx.xml";

            }
            catch (Exception ex)
            {
            }
        }

        internal bool InitializeSetting()
        {
            try
            {
              
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        public bool IsPayShowMsg(long uid)
        {
            try
            {
                bool isPayShowMsg = false;
                // A cache hit returns without touching the file.
                if (!ExpressLotteryShowPayMsgBox.TryGetValue(uid, out isPayShowMsg))
                {
                    StringBuilder msg = new StringBuilder(1024);                   
                    string key = string.Format("{0}", uid);
                    // The function returns the number of characters copied. It returns 0 when the
                    // key is missing or empty; in that case the method returns false and caches
                    // nothing, so the next call reads the file again.
                    if (Win32.GetPrivateProfileString("ExpressLotteryView", key, "", msg, 1024, ExpressLotteryXmlPath) != 0)
                    {
                        // "1" gives true and any other number gives false. Non-numeric text
                        // throws, and the catch then returns false.
                        isPayShowMsg = Convert.ToInt32(msg.ToString()) == 1 ? true : false;
                        ExpressLotteryShowPayMsgBox[uid] = isPayShowMsg;
                    }                    
                }             
                return isPayShowMsg;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        public void SavePayShowMsg(long uid, bool isShowPayMsgBox)
        {
            try
            {
                // The cache is updated first, so later reads see the new value even if the file
                // write fails.
                ExpressLotteryShowPayMsgBox[uid] = isShowPayMsgBox;
                
                string inKey = string.Format("{0}", uid);
                // Writes "1" or "0" under the ExpressLotteryView section, with the user id as the
                // key.
                Win32.WritePrivateProfileString("ExpressLotteryView", inKey, isShowPayMsgBox ? "1" : "0", ExpressLotteryXmlPath);
            }
            catch (Exception ex)
            {

            }
        }
        
    }
}
