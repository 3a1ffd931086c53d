/*
 * Describes where and how to fetch a game on iOS and Android (store id, download links, versions,
 * sizes, checksums and a second adrPre set of Android fields) as a tagged Jce struct. WriteTo,
 * ReadFrom and Display go through the same 22 fields in one order, using tags 0 to 22 with 11
 * unused. Reading passes false for required with the current value, so absent tags leave fields at
 * their defaults of 0 or the empty string on a new object. Numbers mostly use auto-properties and
 * strings use backing fields, which makes no difference to encoding.
 */
#nullable enable

using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class GameResourceInfo : JceStruct
    {
        public int gameId { get; set; } = 0;

        private string _iosAppStoreId = "";
        public string iosAppStoreId
        {
            get => _iosAppStoreId;
            set => _iosAppStoreId = value;
        }

        private string _iosDownloadUrl = "";
        public string iosDownloadUrl
        {
            get => _iosDownloadUrl;
            set => _iosDownloadUrl = value;
        }

        private string _iosVersion = "";
        public string iosVersion
        {
            get => _iosVersion;
            set => _iosVersion = value;
        }

        private string _adrPackageName = "";
        public string adrPackageName
        {
            get => _adrPackageName;
            set => _adrPackageName = value;
        }

        private string _adrDownloadUrl = "";
        public string adrDownloadUrl
        {
            get => _adrDownloadUrl;
            set => _adrDownloadUrl = value;
        }

        private string _adrVersion = "";
        public string adrVersion
        {
            get => _adrVersion;
            set => _adrVersion = value;
        }

        /// <summary>
        /// Both file sizes are strings, so they hold whatever text the sender wrote and are never
        /// compared or added up here.
        /// </summary>
        private string _iosFileSize = "";
        public string iosFileSize
        {
            get => _iosFileSize;
            set => _iosFileSize = value;
        }

        private string _adrFileSize = "";
        public string adrFileSize
        {
            get => _adrFileSize;
            set => _adrFileSize = value;
        }

        private string _apkPermission = "";
        public string apkPermission
        {
            get => _apkPermission;
            set => _apkPermission = value;
        }

        private string _privacyPolicy = "";
        public string privacyPolicy
        {
            get => _privacyPolicy;
            set => _privacyPolicy = value;
        }

        /// <summary>
        /// Written as a long at tag 12, right after privacyPolicy at 10, because tag 11 is unused.
        /// </summary>
        public long adrVersionCode { get; set; } = 0;

        private string _adrFileMd5 = "";
        public string adrFileMd5
        {
            get => _adrFileMd5;
            set => _adrFileMd5 = value;
        }

        /// <summary>
        /// This field and the three adrPre strings after it form a second Android set under tags 14
        /// to 17. It sits beside the primary set: package name at 4, download url at 5, version at
        /// 6, version code at 12 and file MD5 at 13.
        /// </summary>
        public long adrPreVersionCode { get; set; } = 0;

        private string _adrPreDownloadUrl = "";
        public string adrPreDownloadUrl
        {
            get => _adrPreDownloadUrl;
            set => _adrPreDownloadUrl = value;
        }

        private string _adrPreFileMd5 = "";
        public string adrPreFileMd5
        {
            get => _adrPreFileMd5;
            set => _adrPreFileMd5 = value;
        }

        private string _adrPreBundleId = "";
        public string adrPreBundleId
        {
            get => _adrPreBundleId;
            set => _adrPreBundleId = value;
        }

        /// <summary>
        /// IOS是否支持微端游戏 1:支持
        /// </summary>
        public int iosIeg { get; set; } = 0;

        /// <summary>
        /// 安卓分发平台的GID
        /// </summary>
        public long yybGid { get; set; } = 0;

        /// <summary>
        /// 外链跳转
        /// </summary>
        private string _linkUrl = "";
        public string linkUrl
        {
            get => _linkUrl;
            set => _linkUrl = value;
        }
        /// <summary>
        /// A long at tag 21, the same tag and type channelId has in GameReserveSimpleInfo.
        /// </summary>
        public long channelId { get; set; } = 0;

        /// <summary>
        /// Android游戏apk类型
        /// 0-标准功能包
        /// 1-功能包+资源包
        /// 2-MOD包
        /// 3-原版包 
        /// </summary>
        public int apkType { get; set; } = 0;

        /// <summary>
        /// Writes properties by bare name rather than through this, which encodes the same way as
        /// the other structs. The order is ascending by tag and must stay in step with ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(gameId, 0);
            _os.Write(iosAppStoreId, 1, true);
            _os.Write(iosDownloadUrl, 2, true);
            _os.Write(iosVersion, 3, true);
            _os.Write(adrPackageName, 4, true);
            _os.Write(adrDownloadUrl, 5, true);
            _os.Write(adrVersion, 6, true);
            _os.Write(iosFileSize, 7, true);
            _os.Write(adrFileSize, 8, true);
            _os.Write(apkPermission, 9, true);
            _os.Write(privacyPolicy, 10, true);
            // Tag 11 is left unused between privacyPolicy at 10 and adrVersionCode at 12.
            _os.Write(adrVersionCode, 12);
            _os.Write(adrFileMd5, 13, true);
            _os.Write(adrPreVersionCode, 14);
            _os.Write(adrPreDownloadUrl, 15, true);
            _os.Write(adrPreFileMd5, 16, true);
            _os.Write(adrPreBundleId, 17, true);
            _os.Write(iosIeg, 18);
            _os.Write(yybGid, 19);
            _os.Write(linkUrl, 20, true);
            _os.Write(channelId, 21);
            _os.Write(apkType, 22);
        }

        /// <summary>
        /// Each read falls back to the current value, so a message without tag 22 leaves apkType at
        /// 0, the first case listed in its comment.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            gameId = _is.Read(gameId, 0, false);
            iosAppStoreId = _is.Read(iosAppStoreId, 1, false);
            iosDownloadUrl = _is.Read(iosDownloadUrl, 2, false);
            iosVersion = _is.Read(iosVersion, 3, false);
            adrPackageName = _is.Read(adrPackageName, 4, false);
            adrDownloadUrl = _is.Read(adrDownloadUrl, 5, false);
            adrVersion = _is.Read(adrVersion, 6, false);
            iosFileSize = _is.Read(iosFileSize, 7, false);
            adrFileSize = _is.Read(adrFileSize, 8, false);
            apkPermission = _is.Read(apkPermission, 9, false);
            privacyPolicy = _is.Read(privacyPolicy, 10, false);
            adrVersionCode = _is.Read(adrVersionCode, 12, false);
            adrFileMd5 = _is.Read(adrFileMd5, 13, false);
            adrPreVersionCode = _is.Read(adrPreVersionCode, 14, false);
            adrPreDownloadUrl = _is.Read(adrPreDownloadUrl, 15, false);
            adrPreFileMd5 = _is.Read(adrPreFileMd5, 16, false);
            adrPreBundleId = _is.Read(adrPreBundleId, 17, false);
            iosIeg = _is.Read(iosIeg, 18, false);
            yybGid = _is.Read(yybGid, 19, false);
            linkUrl = _is.Read(linkUrl, 20, false);
            channelId = _is.Read(channelId, 21, false);
            // The value is taken as a plain int, so a number outside the listed 0 to 3 passes
            // through unchanged.
            apkType = _is.Read(apkType, 22, false);
        }

        /// <summary>
        /// Prints the 22 fields by name at the given nesting level, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(gameId, "gameId");
            jd.Display(iosAppStoreId, "iosAppStoreId");
            jd.Display(iosDownloadUrl, "iosDownloadUrl");
            jd.Display(iosVersion, "iosVersion");
            jd.Display(adrPackageName, "adrPackageName");
            jd.Display(adrDownloadUrl, "adrDownloadUrl");
            jd.Display(adrVersion, "adrVersion");
            jd.Display(iosFileSize, "iosFileSize");
            jd.Display(adrFileSize, "adrFileSize");
            jd.Display(apkPermission, "apkPermission");
            jd.Display(privacyPolicy, "privacyPolicy");
            jd.Display(adrVersionCode, "adrVersionCode");
            jd.Display(adrFileMd5, "adrFileMd5");
            jd.Display(adrPreVersionCode, "adrPreVersionCode");
            jd.Display(adrPreDownloadUrl, "adrPreDownloadUrl");
            jd.Display(adrPreFileMd5, "adrPreFileMd5");
            jd.Display(adrPreBundleId, "adrPreBundleId");
            jd.Display(iosIeg, "iosIeg");
            jd.Display(yybGid, "yybGid");
            jd.Display(linkUrl, "linkUrl");
            jd.Display(channelId, "channelId");
            jd.Display(apkType, "apkType");
        }
    }
}
