/*
 * Keeps one subscription sort option, stored as a bare JSON integer in subscribe.json under the
 * Person folder of the application config path. The shared instance is built lazily on first
 * access, and its constructor loads the file at once. SaveSetting writes back only when the
 * serialized value differs from the text last read or written, which sSetting caches.
 */
using BelvaTra;
using BelvaTra.Tools;
using System;
using System.IO;
using System.Text.Json;

namespace DaldeVio.Module.Subscribe.Model
{
    internal class LocalSubscribeSetting
    {
        public static LocalSubscribeSetting Instance => Lazy.Value;

        private static readonly Lazy<LocalSubscribeSetting> Lazy = new Lazy<LocalSubscribeSetting>(() =>
        {
            return new LocalSubscribeSetting();
        });

        private string sSetting = "";
        public LocalSubscribeSetting()
        {
            GetSetting();
        }

        public int iSubSortOption { get; set; }//订阅排序指标
        public void GetSetting()
        {
            string sSubscribePath = FXService.Instance.AppConfigPath + "Person\\subscribe.json";
            try
            {
                if (File.Exists(sSubscribePath))
                {
                    using (StreamReader sr = new StreamReader(sSubscribePath))
                    {
                        sSetting = sr.ReadToEnd();                        
                    }

                    // The whole file must be one JSON integer. An empty file or any other JSON
                    // throws, and the catch resets the option to 0 while sSetting keeps the text
                    // that was read, so the next SaveSetting sees a difference and rewrites the
                    // file.
                    iSubSortOption = System.Text.Json.JsonSerializer.Deserialize<int>(sSetting);
                }
            }
            catch (Exception ex)
            {
                iSubSortOption = 0;
                LogHelper.LogError(ex.Message);
            }
        }
        public void SaveSetting()
        {
            try
            {
                string _fileString = System.Text.Json.JsonSerializer.Serialize(iSubSortOption);

                if (string.IsNullOrEmpty(_fileString))
                {
                    return;
                }

                // Example: option 2 serializes to "2". If sSetting already holds "2" the hashes
                // match and nothing is written, while a missing file leaves sSetting empty so even
                // 0 gets saved.
                if (StringTools.GetStringMD5(ref sSetting) != StringTools.GetStringMD5(ref _fileString))
                {
                    string _jsonFolder = FXService.Instance.AppConfigPath + "\\Person";
                    if (!Directory.Exists(_jsonFolder))
                    {
                        Directory.CreateDirectory(_jsonFolder);
                    }
                    using (StreamWriter sr = System.IO.File.CreateText(_jsonFolder + "\\subscribe.json"))
                    {
                        sr.Write(_fileString);
                        // The cache changes only after Write returns, so a failed write leaves it
                        // as it was and the next save tries again.
                        sSetting = _fileString;
                        sr.Flush();
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
