/*
 * Keeps one shared verdict on whether this machine can run emulator games, stored as a user-facing
 * message in HardwareTip; an empty tip means no problem. CheckPreconditions checks for a 64-bit
 * OS, Windows 10 or later and at least 8 GB of memory, as its messages state. It overwrites
 * HardwareTip with the first failure, or with empty if all checks pass. CheckVt sets HardwareTip
 * only on a virtualization failure, so it must run after CheckPreconditions or its message is
 * cleared. CheckGameStation and CheckHardwareTip read the result, and CheckHardwareTip also shows
 * it to the user.
 */
using System;
using Zenterix.GameServerProxy;
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.Management;
using BelvaTra.UI;

namespace Zenterix.GameService.GameService.Helpers;

/*
 * 设备需求辅助类
 */
internal class DeviceRequirementHelper
{
    public static DeviceRequirementHelper Instance => LazyInstance.Value;
    //不允许拉起游戏的硬件环境提示
    public string HardwareTip { get; set; } = "";

    private static readonly Lazy<DeviceRequirementHelper> LazyInstance = new Lazy<DeviceRequirementHelper>(() =>
    {
        return new DeviceRequirementHelper();
    });
    /// <summary>
    /// 是否支持游戏中心
    /// </summary>
    public bool IsSupportGameCenter { get; set; } = true;

    /// <summary>
    /// 是否开启VT
    /// </summary>
    public bool IsOpenVt { get; set; } = false;

    public bool CheckGameStation()
    {
        return string.IsNullOrWhiteSpace(HardwareTip);
    }


    /// <summary>
    /// Checks stop at the first failure: errMsg is set before each throw, the catch only logs, and
    /// finally publishes errMsg. If a probe itself throws, errMsg stays empty and the machine
    /// counts as supported.
    /// </summary>
    public void CheckPreconditions()
    {
        string errMsg = "";
        try
        {
            #region 其它硬件要求
            
            //1.系统预检 CPU要求 64位主机、操作系统为Windows 10及以上
            if (!OperatingSystemInfo.Is64BitOperatingSystem())
            {
                errMsg = "当前为32位系统，模拟器无法运行，请升级到64位系统重试";
                throw new Exception(errMsg);
            }

            if (!OperatingSystemInfo.IsWindows10OrGreater())
            {
                errMsg = "当前系统版本较低，模拟器无法运行，请升级系统重试";
                throw new Exception(errMsg);
            }

            //2.内存预检 8G及以上
            var memory = Utils.GetPhysicalMemoryEx();
            // A memory reading of 0 or less skips the check instead of failing it.
            if (memory > 0 && memory < 8)
            {
                errMsg = "内存空间不足，模拟器游戏无法运行，请将可用内存扩容到8G后重试";
                throw new Exception(errMsg);
            }

            #endregion
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
        finally
        {
            IsSupportGameCenter = string.IsNullOrEmpty(errMsg);
            HardwareTip = errMsg;
        }
    }

    /// <summary>
    /// Returns the message and, on failure, also writes it to HardwareTip. On success HardwareTip
    /// keeps whatever CheckPreconditions stored. Exceptions are logged and give an empty result.
    /// </summary>
    public string CheckVt()
    {
        string errMsg = "";
        try
        {
            var VtEnabled = Utils.VirtualizationFirmwareEnabled();
            if (!VtEnabled)
            {
                IsOpenVt = true;
                errMsg = "当前设备未开启VT或开启了Hyper-v，模拟器无法运行";
                HardwareTip = errMsg;
            }
            LogHelper.LogInfo($"当前设备虚拟机环境状态：{VtEnabled}");
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
        return errMsg;
    }

    /// <summary>
    /// Returns true when there is no tip. Otherwise it queues a message box with the tip on the UI
    /// thread and returns false at once, without waiting for the user's click.
    /// </summary>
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
                //eg：虚拟化硬件未开启、当前操作系统为32位、内存不足等
                var btn = NewMessageBoxService.ShowSync(new NewMsgBoxOption
                {
                    Title = "提示",
                    State = NewMsgBoxOption.TitleState.Info,
                    Content = HardwareTip,
                    BtnTypeType = NewMsgBoxOption.BtnType.HaveCancelBut,
                    ConfirmBtnText = "我知道了"
                });
            });
            return false;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }

        return false;
    }
}
