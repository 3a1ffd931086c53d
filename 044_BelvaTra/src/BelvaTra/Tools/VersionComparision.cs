using System;

namespace BelvaTra.Tools
{
    public static class VersionComparision
    {
        /// <summary>
        /// Compares dotted versions part by part as numbers ("5.9" &lt; "5.10"); a missing or
        /// non-numeric part counts as 0. Negative, 0 or positive as a is before, equal to or after b.
        /// </summary>
        public static int CompareVersion(string a, string b)
        {
            string[] pa = (a ?? "").Split('.');
            string[] pb = (b ?? "").Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                long.TryParse(i < pa.Length ? pa[i] : "0", out long va);
                long.TryParse(i < pb.Length ? pb[i] : "0", out long vb);
                if (va != vb)
                    return va < vb ? -1 : 1;
            }
            return 0;
        }
    }
}
