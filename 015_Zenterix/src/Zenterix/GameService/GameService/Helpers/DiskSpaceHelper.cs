/*
 * Estimates whether the system drive has room to install a mobile game, working in whole
 * gigabytes. CheckSpaceForMobileGame needs 3 GB when the engine is missing, plus three times the
 * package size. It reads that size from text through TryConvertStringToBytes and compares the
 * total with the free space from GetSystemDriveFreeSpace.
 */
using System;
using System.IO;
using Zenterix.GameServerProxy;
using BelvaTra;
using Zenterix.GameService.GameService.Models;

namespace Zenterix.GameService.GameService.Helpers;

internal class DiskSpaceHelper
{

    /// <summary>
    /// Example: a PackageSize of "1500mb" gives 1,572,864,000 bytes, about 1.46 GB, rounded up to
    /// 2. That needs 6 GB, plus 3 without the engine, 9 in all, so with 8 free it returns false. An
    /// unreadable or zero size counts as 1 GB. Any exception returns true, so the install is not
    /// blocked.
    /// </summary>
    internal static bool CheckSpaceForMobileGame(MobileGameConfig gameConfig, out Int64 requiredSpace, out Int64 freeSpace)
    {
        requiredSpace = 0;
        freeSpace = 0;
        try
        {
            (string, int) val = GetSystemDriveFreeSpace();

            freeSpace = val.Item2;
            requiredSpace = 0;
            //下引擎还需要额外准备3G空间
            if (!QuerySdkWrapper.IsEngineInstalled())
            {
                requiredSpace += 3;//3G
            }
            TryConvertStringToBytes(gameConfig.PackageSize, out Int64 kPackBytes);
            int packageSizeGB = kPackBytes > 0 ? (int)Math.Ceiling(kPackBytes / Math.Pow(1024, 3)) : 1;
            //APK下载到虾米目录需要3倍的包体
            requiredSpace += packageSizeGB * 3;
            return requiredSpace <= freeSpace;
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        return true;
    }

    internal static (string, int) GetSystemDriveFreeSpace()
    {
        // The root of the system directory names the drive, with C used if none comes back. Free
        // space is truncated to whole GB, so 7.9 reads as 7.
        string driveLetter = Path.GetPathRoot(Environment.SystemDirectory);
        DriveInfo driveInfo = new DriveInfo(driveLetter ?? "C");
        double freeSpaceGB = driveInfo.TotalFreeSpace / Math.Pow(1024, 3);
        return (driveLetter ?? "C", (int)freeSpaceGB);
    }

    /// <summary>
    /// Units are powers of 1024. The "gb" test runs before the bare "b" test, so gigabytes are not
    /// read as bytes. Decimals such as "1.5g" fail to parse and return false with bytes set to 0,
    /// as does a null size through the catch.
    /// </summary>
    internal static bool TryConvertStringToBytes(string size, out Int64 bytes)
    {
        try
        {
            size = size.ToLower().Trim();
            if (size.EndsWith("gb") || size.EndsWith("g"))
            {
                if (Int64.TryParse(size.Replace("gb", "").Replace("g", ""), out bytes))
                {
                    bytes *= 1024 * 1024 * 1024;
                    return true;
                }
            }
            else if (size.EndsWith("mb") || size.EndsWith("m"))
            {
                if (Int64.TryParse(size.Replace("mb", "").Replace("m", ""), out bytes))
                {
                    bytes *= 1024 * 1024;
                    return true;
                }
            }
            else if (size.EndsWith("kb") || size.EndsWith("k"))
            {
                if (Int64.TryParse(size.Replace("kb", "").Replace("k", ""), out bytes))
                {
                    bytes *= 1024;
                    return true;
                }
            }
            else if (size.EndsWith("b"))
            {
                return Int64.TryParse(size.Replace("b", ""), out bytes);
            }

            return Int64.TryParse(size, out bytes);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
            bytes = 0;
        }
        return false;
    }
}
