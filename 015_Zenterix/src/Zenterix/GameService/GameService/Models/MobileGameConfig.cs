/*
 * Holds one mobile game's package details (identity, version, download and icon URLs, size) and
 * attribution values, all stored as strings. An instance can be filled in place with CopyFrom and
 * reset with ClearValues. IsEmpty decides whether the config counts as empty by looking only at
 * the download URL. ClearValues restores the same defaults the property initializers give.
 */
namespace Zenterix.GameService.GameService.Models
{
    internal class MobileGameConfig
    {
        public string AppId
        {
            get; set;
        } = "";
        public string PackageName
        {
            get; set;
        } = "";
        public string ShowName
        {
            get; set;
        } = "";
        public string PackageMd5
        {
            get; set;
        } = "";
        public string VersionName
        {
            get; set;
        } = "";
        public string VersionCode
        {
            get; set;
        } = "";
        public string DeepLink
        {
            get; set;
        } = "";
        public string ApkUrl
        {
            get; set;
        } = "";
        public string IconUrl
        {
            get; set;
        } = "";
        /// <summary>
        /// Stored as text, not a number. The default is "0", not an empty string, and ClearValues
        /// resets it to "0" as well.
        /// </summary>
        public string PackageSize
        {
            get; set;
        } = "0";
        public string GameId
        {
            get; set;
        } = "";
        public string Channel
        {
            get; set;
        } = "";
        public string CurFromId
        {
            get; set;
        } = "";
        public string ExtFromId
        {
            get; set;
        } = "";
        public string AnchorUid
        {
            get; set;
        } = "";
        public string DiyId
        {
            get; set;
        } = "";


        public MobileGameConfig()
        {

        }


        /// <summary>
        /// Only ApkUrl is checked. A config with a package name but a blank or whitespace-only
        /// ApkUrl counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(ApkUrl);
        }

        /// <summary>
        /// Overwrites every property in place, keeping this instance. Code that already holds a
        /// reference to it sees the new values. The source's strings are assigned without checks,
        /// so a null source throws.
        /// </summary>
        public void CopyFrom(MobileGameConfig config)
        {
            AppId = config.AppId;
            PackageName = config.PackageName;
            ShowName = config.ShowName;
            PackageMd5 = config.PackageMd5;
            VersionName = config.VersionName;
            VersionCode = config.VersionCode;
            DeepLink = config.DeepLink;
            ApkUrl = config.ApkUrl;
            IconUrl = config.IconUrl;
            PackageSize = config.PackageSize;
            GameId = config.GameId;
            Channel = config.Channel;
            CurFromId = config.CurFromId;
            ExtFromId = config.ExtFromId;
            AnchorUid = config.AnchorUid;
            DiyId = config.DiyId;
        }

        /// <summary>
        /// Restores the initializer defaults for all properties, so IsEmpty returns true right
        /// after this call.
        /// </summary>
        public void ClearValues()
        {
            AppId = "";
            PackageName = "";
            ShowName = "";
            PackageMd5 = "";
            VersionName = "";
            VersionCode = "";
            DeepLink = "";
            ApkUrl = "";
            IconUrl = "";
            PackageSize = "0";
            GameId = "";
            Channel = "";
            CurFromId = "";
            ExtFromId = "";
            AnchorUid = "";
            DiyId = "";
        }
    }
}
