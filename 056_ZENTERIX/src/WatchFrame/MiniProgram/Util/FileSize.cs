/*
 * Stores a size in bytes and derives KB, MB and GB views by repeated integer division by 1024, so
 * each view truncates. The setters multiply back down to Bytes, and ToString prints the largest
 * unit whose count is at least one.
 */
namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class FileSize
    {
        public long Bytes { get; set; }

        public long TotalKB
        {
            get { return Bytes / Ratio; }
            set { Bytes = value * Ratio; }
        }

        public long TotalMB
        {
            get { return TotalKB / Ratio; }
            set { TotalKB = value * Ratio; }
        }

        public long TotalGB
        {
            get => TotalMB / Ratio;

            set => TotalMB = value * Ratio;
        }

        public static FileSize FromBytes(long totalBytes) => new FileSize { Bytes = totalBytes };

        public static FileSize FromKB(int totalKB) => new FileSize { TotalKB = totalKB };

        public static FileSize FromMB(int totalMB) => new FileSize { TotalMB = totalMB };

        public static FileSize FromGB(int totalGB) => new FileSize { TotalGB = totalGB };

        public override string ToString()
        {
            // Units are checked from largest down: 1536 bytes gives TotalGB 0 and TotalMB 0 but
            // TotalKB 1, so it prints 1KB and the other 512 bytes are dropped, while 1023 bytes
            // prints 1023B.
            var gb = TotalGB;
            if (gb > 0)
            {
                return $"{gb}GB";
            }

            var mb = TotalMB;
            if (mb > 0)
            {
                return $"{mb}MB";
            }

            var kb = TotalKB;
            if (kb > 0)
            {
                return $"{kb}KB";
            }
            else
            {
                return $"{Bytes}B";
            }
        }

        private const int Ratio = 1024;
    }
}
