/*
 * Keeps per-URL download state in a folder under the system temp directory. Each URL maps, through
 * its MD5 hex digest, to a JSON record file and a sibling ".dt" temp file. The static constructor
 * makes sure the folder exists before any path is used. SetDownloadRecord writes the JSON and
 * GetDownloadRecord reads it back. HaveDownloadRecord needs both files to exist, and
 * RemoveDownloadRecord deletes both. Failures are logged rather than thrown, so callers see null
 * or no effect.
 */
using System.Text.Json;
using SuperDownload.Logging;
using SuperDownload.Models;

namespace SuperDownload.Helpers;

class DownloadingRecord
{
    private static readonly string _sRecordDir;

    /// <summary>
    /// Runs once before the first use of the class. If creating the folder fails, the error is only
    /// logged, so later file writes can fail and be logged in their own catch blocks.
    /// </summary>
    static DownloadingRecord()
    {
        _sRecordDir = Path.Combine(Path.GetTempPath(), "SuperDownload");
        CreateDownloadingDir();
    }

    public static void CreateDownloadingDir()
    {
        try
        {
            if (!Directory.Exists(_sRecordDir))
            {
                Directory.CreateDirectory(_sRecordDir);
            }
        }
        catch(Exception ex)
        {
            Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log("[CreateRecordDir] Error, " + ex.Message);
        }
    }

    /// <summary>
    /// The record file name is the 32-character digest with no extension, so it shares its stem
    /// with the ".dt" file of the same URL.
    /// </summary>
    private static string GetRecordFilePath(string url)
    {
        return Path.Combine(_sRecordDir, Md5Helper.GetStringMd5(url));
    }

    public static string GetDownloadTempFilePath(string url)
    {
        return Path.Combine(_sRecordDir, Md5Helper.GetStringMd5(url) + ".dt");
    }

    /// <summary>
    /// 设置下载记录
    /// </summary>
    public static async ValueTask SetDownloadRecord(string url, DownloadRecord record)
    {
        try
        {
            // Only this method checks for an empty URL. The other methods hash whatever string
            // they are given.
            if (string.IsNullOrEmpty(url))
            {
                Logger.TryGet(LogLevel.Warn, LogAreas.SuperDownload)?.Log("SetDownloadRecord url is empty");
                return;
            }
            var recordPath = Path.Combine(_sRecordDir, Md5Helper.GetStringMd5(url));
            var json = JsonSerializer.Serialize(record);
            // Overwrites any earlier record stored for the same URL.
            await File.WriteAllTextAsync(recordPath, json);
        }
        catch(Exception ex)
        {
            Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log("SetDownloadRecord error: " + ex.Message);
        }
    }

    /// <summary>
    /// 获取下载记录
    /// </summary>
    public static async Task<DownloadRecord?> GetDownloadRecord(string url)
    {
        try
        {
            var recordPath = Path.Combine(_sRecordDir, Md5Helper.GetStringMd5(url));
            // A missing file returns null without logging. Read or parse errors also return null,
            // but only after logging.
            if (!File.Exists(recordPath))
                return null;
            
            var jsonString = await File.ReadAllTextAsync(recordPath);
            return JsonSerializer.Deserialize<DownloadRecord>(jsonString);
        }
        catch(Exception ex)
        {
            Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log("GetDownloadRecord error: " + ex.Message);
        }
        return null;
    }

    /// <summary>
    /// 是否存在下载记录
    /// </summary>
    public static bool HaveDownloadRecord(string url)
    {
        var recordPath = GetRecordFilePath(url);
        var dtPath = GetDownloadTempFilePath(url);
        // True only when both the JSON record and the .dt file exist; either one alone counts as
        // no record.
        return File.Exists(recordPath) && File.Exists(dtPath);
    }

    /// <summary>
    /// 移除下载记录
    /// </summary>
    public static void RemoveDownloadRecord(string url)
    {
        try
        {
            var recordPath = GetRecordFilePath(url);
            // Each file is checked separately, so a missing record doesn't stop deletion of the
            // .dt file. An exception on the first delete does skip the second.
            if (File.Exists(recordPath))
                File.Delete(recordPath);
            var dtPath = GetDownloadTempFilePath(url);
            if (File.Exists(dtPath))
                File.Delete(dtPath);
        }
        catch(Exception ex)
        {
            Logger.TryGet(LogLevel.Error, LogAreas.SuperDownload)?.Log("RemoveDownloadRecord error: " + ex.Message);
        }
    }

}
