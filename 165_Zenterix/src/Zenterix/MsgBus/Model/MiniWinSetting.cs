using System;
using System.IO;
using System.Text.Json;

namespace Zenterix.MsgBus.Model
{
    /// <summary>
    /// The mini player window's setting: iTopMost above 0 keeps it on top; its place and size are
    /// kept across runs (a place of -9999 lets the window choose its own).
    /// </summary>
    public class MiniWinSetting
    {
        public int iTopMost { get; set; }
        public double defaultLeft { get; set; } = -9999;
        public double defaultTop { get; set; } = -9999;
        public double defaultWidth { get; set; } = 480;
        public double defaultHeight { get; set; } = 300;

        internal static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPc", "Setting", "MiniWinSetting.json");

        /// <summary>
        /// A missing or unreadable file gives the defaults.
        /// </summary>
        internal static MiniWinSetting Load()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    return JsonSerializer.Deserialize<MiniWinSetting>(File.ReadAllText(FilePath)) ?? new MiniWinSetting();
                }
            }
            catch (Exception)
            {
            }
            return new MiniWinSetting();
        }

        internal void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
        }
    }
}
