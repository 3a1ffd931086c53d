/*
 * Reports CefSharp component state under tags 0 to 3: a directory, whether unzipping succeeded,
 * whether config was fetched, and a version string.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA
{
    public class CefSharpState : JceStruct
    {
        public string sComponentDir { get; set; } = "";
        public bool bZipSuccess { get; set; } = false;
        public bool bHasFetchConfig { get; set; } = false;
        public string sVersion { get; set; } = "";

        /// <summary>
        /// A decode that lacks any tag keeps the constructor default for that field, an empty
        /// string or false.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sComponentDir = _is.Read(sComponentDir, 0, false);
            bZipSuccess = _is.Read(bZipSuccess, 1, false);
            bHasFetchConfig = _is.Read(bHasFetchConfig, 2, false);
            sVersion = _is.Read(sVersion, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sComponentDir, 0);
            _os.Write(bZipSuccess, 1);
            _os.Write(bHasFetchConfig, 2);
            _os.Write(sVersion, 3);
        }
    }
}
