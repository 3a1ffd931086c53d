/*
 * Keeps per-uid boolean flags, stored as 1 or 0 under the ChargeStationView section of an
 * INI-format file named LocalChargeStationView.xml, in a Setting folder under the roaming
 * application data folder. A dictionary cache sits in front of the file. The constructor builds
 * the path and creates the folder if needed. IsPayShowMsg checks the cache and then the file, and
 * SavePayShowMsg updates both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Zenterix.WatchFrame.ChargeStationView.Xml;

namespace Zenterix.WatchFrame.ChargeStationView.Xml {
    /// <summary>
    /// xml/ini配置文件读写操作
    /// </summary>
    class XmlFunc {
        public bool IsShowPayMsgBox { get; private set; } = true;
        /// <summary>
        /// Cache keyed by uid; it is filled on a successful file read and on every save.
        /// </summary>
        public Dictionary<long, bool> ExpressLotteryShowPayMsgBox = new Dictionary<long, bool>();

        private string ChargeStationViewXmlPath = "";
        internal XmlFunc() {
            try {
                string sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZenterixPc\Setting");
                if(!Directory.Exists(sFolder)) {
                    Directory.CreateDirectory(sFolder);
                }
                // If anything above throws, the path stays empty.
                ChargeStationViewXmlPath = sFolder + "\\" + "LocalChargeStationView.xml";
            } catch(Exception) {
            }
        }

        internal bool InitializeSetting() {
            try {
                return true;
            } catch(Exception) {
            }
            return false;
        }

        /// <summary>
        /// 是否该uid是否弹出支付提示框
        /// </summary>
        public bool IsPayShowMsg(long uid) {
            try {
                bool isShowPayMsgBox = false;
                // A cached value, whether true or false, skips the file read.
                if(!ExpressLotteryShowPayMsgBox.TryGetValue(uid, out isShowPayMsgBox)) {
                    string key = string.Format("{0}", uid);
                    StringBuilder strValue = new StringBuilder(1024);
                    // The return value is the number of characters copied, so 0 means the key is
                    // missing or empty. In that case false is returned and nothing is cached, so
                    // the file is read again on the next call.
                    if(Win32.GetPrivateProfileString("ChargeStationView", key, "", strValue, 1024, ChargeStationViewXmlPath) != 0) {
                        // Only the value 1 gives true. A non-numeric value makes ToInt32 throw,
                        // and the catch then returns false.
                        isShowPayMsgBox = System.Convert.ToInt32(strValue.ToString()) == 1;
                        ExpressLotteryShowPayMsgBox[uid] = isShowPayMsgBox;
                    }
                }
                return isShowPayMsgBox;
            } catch(Exception) {
            }
            return false;
        }

        public void SavePayShowMsg(long uid, bool isShowPayMsgBox) {
            try {
                // The cache is updated before the file write, so if the write fails this instance
                // still returns the new value.
                ExpressLotteryShowPayMsgBox[uid] = isShowPayMsgBox;
                string key = string.Format("{0}", uid);
                Win32.WritePrivateProfileString("ChargeStationView", key, isShowPayMsgBox ? "1" : "0", ChargeStationViewXmlPath);
            } catch(Exception) {
            }
        }
    }
}
