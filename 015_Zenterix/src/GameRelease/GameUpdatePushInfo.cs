/*
 * Describes one available game update on tags 0 through 15: game identity, icon and download
 * locations, new and old versions, update size, package and display names, a coupon count, related
 * ids and a checksum string. GetGameUpdateAllRsp returns a list of these, and each element is
 * written and read through this class's WriteTo and ReadFrom. All three methods walk the sixteen
 * fields in the same tag order with no gaps. Adding a field means taking tag 16 and updating all
 * three methods together.
 */
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class GameUpdatePushInfo : global::Wup.Jce.JceStruct
    {
        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _gameId = default(int);

        /// <summary>
        /// A 32-bit game id. baseGameId and gameUid are separate 64-bit values on tags 12 and 13.
        /// </summary>
        public global::System.Int32 gameId
        {
            get
            {
                return this._gameId;
            }
            set
            {
                this._gameId = value;
            }
        }

        private string _gameIcon = "";

        public global::System.String gameIcon
        {
            get
            {
                return this._gameIcon;
            }
            set
            {
                this._gameIcon = value;
            }
        }

        /// <summary>
        /// Download location string on tag 2; pcDownloadUrl on tag 15 is an independent value.
        /// </summary>
        private string _downloadUrl = "";

        public global::System.String downloadUrl
        {
            get
            {
                return this._downloadUrl;
            }
            set
            {
                this._downloadUrl = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private long _versionCode = default(long);

        /// <summary>
        /// 64-bit here, but UploadUserDownloadThirdGameDetailReq sends versionCode as a 32-bit int.
        /// Comparing a local code with this one widens the int without loss, while going the other
        /// way needs a narrowing cast.
        /// </summary>
        public global::System.Int64 versionCode
        {
            get
            {
                return this._versionCode;
            }
            set
            {
                this._versionCode = value;
            }
        }

        /// <summary>
        /// Text form of the new version. versionCode carries the numeric form, and nothing here
        /// checks that the two agree.
        /// </summary>
        private string _versionName = "";

        public global::System.String versionName
        {
            get
            {
                return this._versionName;
            }
            set
            {
                this._versionName = value;
            }
        }

        private string _gameUpgradeDetail = "";

        public global::System.String gameUpgradeDetail
        {
            get
            {
                return this._gameUpgradeDetail;
            }
            set
            {
                this._gameUpgradeDetail = value;
            }
        }

        /// <summary>
        /// Version text the update starts from, as set by the sender. This class has no numeric
        /// counterpart for it.
        /// </summary>
        private string _oldVersionName = "";

        public global::System.String oldVersionName
        {
            get
            {
                return this._oldVersionName;
            }
            set
            {
                this._oldVersionName = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private long _upgradeSize = default(long);

        /// <summary>
        /// 64-bit, so sizes above 2,147,483,647 (the Int32 maximum) fit. This code does not fix the
        /// unit.
        /// </summary>
        public global::System.Int64 upgradeSize
        {
            get
            {
                return this._upgradeSize;
            }
            set
            {
                this._upgradeSize = value;
            }
        }

        /// <summary>
        /// UploadUserDownloadThirdGameDetailReq, which GetGameUpdateAllReq sends, also has a
        /// packageName field of the same type.
        /// </summary>
        private string _packageName = "";

        public global::System.String packageName
        {
            get
            {
                return this._packageName;
            }
            set
            {
                this._packageName = value;
            }
        }

        private string _gameName = "";

        public global::System.String gameName
        {
            get
            {
                return this._gameName;
            }
            set
            {
                this._gameName = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _canReceivedCouponCnt = default(int);

        /// <summary>
        /// Defaults to 0, and an absent tag 10 also leaves 0 on a fresh instance, so a 0 cannot
        /// tell a real zero from a value that was not sent.
        /// </summary>
        public global::System.Int32 canReceivedCouponCnt
        {
            get
            {
                return this._canReceivedCouponCnt;
            }
            set
            {
                this._canReceivedCouponCnt = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private int _appId = default(int);

        /// <summary>
        /// Same name and type as appId in GameDlEventReportReq, but stored on tag 11 here and tag
        /// 10 there.
        /// </summary>
        public global::System.Int32 appId
        {
            get
            {
                return this._appId;
            }
            set
            {
                this._appId = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private long _baseGameId = default(long);

        public global::System.Int64 baseGameId
        {
            get
            {
                return this._baseGameId;
            }
            set
            {
                this._baseGameId = value;
            }
        }

        // Note:Unity3d编译eplusd时不允许output参数操作属性,需声明临时变量
        private long _gameUid = default(long);

        public global::System.Int64 gameUid
        {
            get
            {
                return this._gameUid;
            }
            set
            {
                this._gameUid = value;
            }
        }

        /// <summary>
        /// Carried as a plain string; this class neither computes it nor checks it against any
        /// file.
        /// </summary>
        private string _adrFileMd5 = "";

        public global::System.String adrFileMd5
        {
            get
            {
                return this._adrFileMd5;
            }
            set
            {
                this._adrFileMd5 = value;
            }
        }

        /// <summary>
        /// Independent of downloadUrl on tag 2; either string may be empty.
        /// </summary>
        private string _pcDownloadUrl = "";

        public global::System.String pcDownloadUrl
        {
            get
            {
                return this._pcDownloadUrl;
            }
            set
            {
                this._pcDownloadUrl = value;
            }
        }
#region Serializer


        /// <summary>
        /// Every string field passes true as a third argument and every numeric field passes none;
        /// a new field should follow the same pattern for its kind.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.gameId, 0);
            _os.Write(this.gameIcon, 1, true);
            _os.Write(this.downloadUrl, 2, true);
            _os.Write(this.versionCode, 3);
            _os.Write(this.versionName, 4, true);
            _os.Write(this.gameUpgradeDetail, 5, true);
            _os.Write(this.oldVersionName, 6, true);
            _os.Write(this.upgradeSize, 7);
            _os.Write(this.packageName, 8, true);
            _os.Write(this.gameName, 9, true);
            _os.Write(this.canReceivedCouponCnt, 10);
            _os.Write(this.appId, 11);
            _os.Write(this.baseGameId, 12);
            _os.Write(this.gameUid, 13);
            _os.Write(this.adrFileMd5, 14, true);
            _os.Write(this.pcDownloadUrl, 15, true);
        }

        /// <summary>
        /// Each field falls back to its current value when its tag is missing. Decoding into a
        /// reused instance can therefore mix fresh values with stale ones.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.gameId = _is.Read(this.gameId, 0, false);
            this.gameIcon = _is.Read(this.gameIcon, 1, false);
            this.downloadUrl = _is.Read(this.downloadUrl, 2, false);
            this.versionCode = _is.Read(this.versionCode, 3, false);
            this.versionName = _is.Read(this.versionName, 4, false);
            this.gameUpgradeDetail = _is.Read(this.gameUpgradeDetail, 5, false);
            this.oldVersionName = _is.Read(this.oldVersionName, 6, false);
            this.upgradeSize = _is.Read(this.upgradeSize, 7, false);
            this.packageName = _is.Read(this.packageName, 8, false);
            this.gameName = _is.Read(this.gameName, 9, false);
            this.canReceivedCouponCnt = _is.Read(this.canReceivedCouponCnt, 10, false);
            this.appId = _is.Read(this.appId, 11, false);
            this.baseGameId = _is.Read(this.baseGameId, 12, false);
            this.gameUid = _is.Read(this.gameUid, 13, false);
            this.adrFileMd5 = _is.Read(this.adrFileMd5, 14, false);
            this.pcDownloadUrl = _is.Read(this.pcDownloadUrl, 15, false);
        }


        /// <summary>
        /// Output follows tag order, with one labelled entry per field, at the indent level the
        /// caller passes in.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.gameId, "gameId");
            d.Display(this.gameIcon, "gameIcon");
            d.Display(this.downloadUrl, "downloadUrl");
            d.Display(this.versionCode, "versionCode");
            d.Display(this.versionName, "versionName");
            d.Display(this.gameUpgradeDetail, "gameUpgradeDetail");
            d.Display(this.oldVersionName, "oldVersionName");
            d.Display(this.upgradeSize, "upgradeSize");
            d.Display(this.packageName, "packageName");
            d.Display(this.gameName, "gameName");
            d.Display(this.canReceivedCouponCnt, "canReceivedCouponCnt");
            d.Display(this.appId, "appId");
            d.Display(this.baseGameId, "baseGameId");
            d.Display(this.gameUid, "gameUid");
            d.Display(this.adrFileMd5, "adrFileMd5");
            d.Display(this.pcDownloadUrl, "pcDownloadUrl");
        }


#endregion
    }

}
