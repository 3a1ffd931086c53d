/*
 * Decides whether the system drive has room for a game by comparing a whole-gigabyte estimate with
 * the drive's free space. The estimate adds 3 GB when QuerySdkWrapper reports the engine missing,
 * plus three times the package size parsed by TryConvertStringToBytes. Any exception makes
 * CheckSpaceEnough report enough space.
 */
using System;
using System.IO;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.Helpers
{
	internal class DiskSpaceHelper
	{
		internal static bool CheckSpaceEnough(CommonApkInfo apkInfo, out long requiredSpace, out long freeSpace)
		{
			requiredSpace = 0;
			freeSpace = 0;
			try
			{
				var diskSpaceInfo = GetSystemDriveFreeSpace();
				freeSpace = diskSpaceInfo.freeGB;
				requiredSpace = 0;
				// 如果雷电引擎没有安装，引擎包最大预估3g，需要额外分配
				if (!QuerySdkWrapper.IsEngineInstalled())
				{
					requiredSpace += 3;
				}

				TryConvertStringToBytes(apkInfo.PackageSize, out var apkSize);
				// The size is truncated to whole GB with a floor of 1. For example, "1500MB" is
				// 1572864000 bytes, about 1.46 GB, which becomes 1; with the engine missing the
				// need is 3 + 1*3 = 6 GB. A missing or unparsable size also counts as 1.
				int apkSizeInGB = apkSize > 0 ? Math.Max(1, (int)(apkSize / 1024 / 1024 / 1024)) : 1;
				// 游戏安装时需要额外分配预估的游戏包大小
				requiredSpace += apkSizeInGB * 3; // 游戏包下载后需要3倍的预留空间
				return requiredSpace <= freeSpace;
			}
			catch (Exception e)
			{
				LogHelper.LogError(e.Message);
				return true;
			}
		}

		internal static (string drive, int freeGB) GetSystemDriveFreeSpace()
		{
			var driverPath = System.IO.Path.GetPathRoot(Environment.SystemDirectory);
			DriveInfo info = new DriveInfo(driverPath ?? "C");
			double totalFreeSpaceGB = info.TotalFreeSpace / Math.Pow(1024, 3);
			// Free space is cut down to whole GB, so 9.9 GB reports 9. A null path root falls back
			// to "C".
			return (driverPath ?? "C", (int)totalFreeSpaceGB);
		}
		
		internal static bool TryConvertStringToBytes(string size, out long bytes)
        {
            try
            {
                // A null size throws here and is caught, giving 0 and false. Units are powers of
                // 1024, and the suffix letters are stripped anywhere in the string. "1.5gb" fails
                // every long parse and also gives 0 and false.
                size = size.ToLower().Trim();
                if (size.EndsWith("gb") || size.EndsWith("g"))
                {
                    if (long.TryParse(size.Replace("gb", "").Replace("g", ""), out bytes))
                    {
                        bytes = bytes * 1024 * 1024 * 1024;
                        return true;
                    }
                }
                else if (size.EndsWith("mb") || size.EndsWith("m"))
                {
                    if (long.TryParse(size.Replace("mb", "").Replace("m", ""), out bytes))
                    {
                        bytes = bytes * 1024 * 1024;
                        return true;
                    }
                }
                else if (size.EndsWith("kb") || size.EndsWith("k"))
                {
                    if (long.TryParse(size.Replace("kb", "").Replace("k", ""), out bytes))
                    {
                        bytes = bytes * 1024;
                        return true;
                    }
                }
                else if (size.EndsWith("b"))
                {
                    return long.TryParse(size.Replace("b", ""), out bytes);
                }

                return long.TryParse(size, out bytes);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                bytes = 0;
                return false;
            }
		}
    }
}
