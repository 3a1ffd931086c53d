/*
 * Holds the device's hardware verdict in a lazily created singleton. CheckPreconditions runs the
 * 64-bit, OS build and memory checks in that order, writes the first failure message to
 * HardwareTip and sets IsSupportGameCenter from it. CheckVt may then replace HardwareTip, and
 * CheckGameStation and CheckHardwareTip read it back. Because CheckPreconditions always rewrites
 * HardwareTip, calling it after CheckVt clears a VT message whenever its own checks pass.
 */
using System;
using BelvaTra.Management;
using BelvaTra.MsgBox;
using BelvaTra.UI;

namespace Zenterix.GameCenter.Helpers
{
    public class DeviceRequireHelper
    {
        // 硬件环境检测提示
        public string HardwareTip { get; set; } = "";
        
        // 硬件环境是否满足
        public bool IsSupportGameCenter { get; set; } = true;

        public static DeviceRequireHelper Instance => LazyInstance.Value;
        
        public bool CheckGameStation()
        {
            return string.IsNullOrWhiteSpace(HardwareTip);
        }

        public bool IsOpenVt { get; set; }

        public void CheckPreconditions()
        {
            string result = "";
            try
            {
                // 检查是否是64位系统
                if (!Environment.Is64BitOperatingSystem)
                {
                    result = "当前为32位系统，模拟器无法运行，请升级到64位系统重试";
                    // Throwing jumps to the finally with result already set, so later checks are
                    // skipped and only the first failure's message is kept.
                    throw new Exception(result);
                }
                
                // 检测操作系统版本，最小为win10
                int major = 0, minor = 0, build = 0;
                Utils.GetNtVersionNumbers(ref major, ref minor, ref build);

                // Only the low 16 bits of the build are compared. For example, 19045 stays 19045
                // and passes, while 9600 is under the 10240 minimum and fails.
                build &= 0xffff;
                if (build < 10240)
                {
                    result = "当前系统版本较低，模拟器无法运行，请升级系统重试";
                    throw new Exception(result);
                }
                
                // 检查物理内存大小
                var physicalMemory = Utils.GetPhysicalMemoryEx();
                // A reading of zero or less skips the check, so only a positive value under 8
                // fails.
                if (physicalMemory > 0 && physicalMemory < 8)
                {
                    result = "内存空间不足，模拟器游戏无法运行，请将可用内存扩容到8G后重试";
                    throw new Exception(result);
                }
            }
            catch (Exception e)
            {
                // An exception from one of the Utils calls lands here with result still empty, so
                // the finally marks the device as supported.
                LogHelper.LogError(e.Message);
            }
            finally
            {
                // 更新硬件环境符合情况
                IsSupportGameCenter = string.IsNullOrEmpty(result);
                HardwareTip = result;
            }
        }

        public string CheckVt()
        {
            string result = "";
            try
            {
                var isOpenVt = Utils.VirtualizationFirmwareEnabled();
                if (!isOpenVt)
                {
                    IsOpenVt = true;
                    result = "当前设备未开启VT或开启了Hyper-v，模拟器无法运行";
                    HardwareTip = result;
                }
                LogHelper.LogInfo($"当前设备虚拟机环境状态：{isOpenVt}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            // Returns the VT message only when the firmware check reports false. It is empty when
            // the check passes or throws, and IsSupportGameCenter is not changed here.
            return result;
        }

        public bool CheckHardwareTip(string title)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(HardwareTip))
                {
                    return true;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    var option = new NewMsgBoxOption
                    {
                        Title = "提示",
                        State = NewMsgBoxOption.TitleState.Info,
                        Content =  HardwareTip,
                        BtnTypeType = NewMsgBoxOption.BtnType.Confirm,
                        ConfirmBtnText = "我知道了"
                    };
                    
                    ReportHelper.Instance.ImpressionAbnormalPopup(title);
                    
                    var ret = NewMessageBoxService.ShowSync(option);
                    if ((ret & NewMsgBoxOption.BtnType.Confirm) == NewMsgBoxOption.BtnType.Confirm)
                    {
                        ReportHelper.Instance.ClickAbnormalPopup(title, "info");
                    }

                    if ((ret & NewMsgBoxOption.BtnType.Close) == NewMsgBoxOption.BtnType.Close)
                    {
                        ReportHelper.Instance.ClickAbnormalPopup(title, "close");
                    }
                }); 
                // The dialog is only queued on the UI thread, so false comes back before the user
                // answers. Each click report fires when its flag bit is set in the dialog result.
                return false;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                return false;
            }
        }


        private static readonly Lazy<DeviceRequireHelper> LazyInstance = new Lazy<DeviceRequireHelper>(
            () => new DeviceRequireHelper());
    }
}
