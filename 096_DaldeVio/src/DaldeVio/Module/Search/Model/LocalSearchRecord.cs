/*
 * Keeps the user's search keywords in a JSON file under the application config folder. The
 * singleton Instance loads the file in its constructor, and callers then edit vSearch.
 * SaveSearchRecord writes the list back only when its serialized JSON differs from the text last
 * read or written, which sRecord holds.
 */
using BelvaTra;
using BelvaTra.Tools;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text.Json;

namespace DaldeVio.Module.Search.Model
{
    public class LocalSearchRecord
    {
        private static readonly Lazy<LocalSearchRecord> lazy =
            new Lazy<LocalSearchRecord>(() =>
            {
                return new LocalSearchRecord();
            });

        public static LocalSearchRecord Instance => lazy.Value;
        public bool bHasGottenRecord { get; set; } = false;                             //  是否已经读取过缓存
        public ObservableCollection<string> vSearch = new ObservableCollection<string>();  //  记录的关键词
        /// <summary>
        /// Baseline text for change detection; stays empty if no file was read.
        /// </summary>
        private string sRecord = "";
        public LocalSearchRecord()
        {
            GetRecord();
        }
        public void GetRecord()
        {
            string sFilePath = FXService.Instance.AppConfigPath + "Search\\" + "searchrecord.json";
            try
            {
                if (File.Exists(sFilePath))
                {
                    ObservableCollection<string>? vRecordTemp;
                    using (StreamReader reader = new StreamReader(sFilePath))
                    {
                        sRecord = reader.ReadToEnd();
                    }
                    // A file holding the JSON literal null deserializes to null, so the existing
                    // empty list is kept; malformed JSON throws and is only logged.
                    vRecordTemp = JsonSerializer.Deserialize<ObservableCollection<string>>(sRecord);
                    if (vRecordTemp != null)
                    {
                        vSearch = vRecordTemp;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            // Set even when the file is missing or reading fails, so saving is still allowed
            // afterwards.
            bHasGottenRecord = true;
        }

        public void SaveSearchRecord()
        {
            try
            {
                if (!bHasGottenRecord)
                {
                    return;
                }
                string? sStr = JsonSerializer.Serialize(vSearch);
                if (string.IsNullOrEmpty(sStr))
                {
                    return;
                }
                // Equal hashes mean nothing changed, so nothing is written. For example, loading
                // ["a"] and saving without edits skips the disk.
                if (StringTools.GetStringMD5(ref sRecord) != StringTools.GetStringMD5(ref sStr))
                {
                    string sPath = FXService.Instance.AppConfigPath + "\\Search";
                    if (!Directory.Exists(sPath))
                    {
                        Directory.CreateDirectory(sPath);
                    }
                    using (StreamWriter sw = File.CreateText(sPath + "\\searchrecord.json"))
                    {
                        sw.Write(sStr);
                        // Updating the baseline makes a repeated save of the same list a no-op.
                        sRecord = sStr;
                        sw.Flush();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
