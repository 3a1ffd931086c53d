/*
 * Defines Jce request and reply messages for downloading a game, launching it, game-center state,
 * per-game state, the local game list and a path request. Every class follows the same pattern:
 * WriteTo emits fields in ascending tag order, ReadFrom reads the same tags back with the required
 * flag off, and Display prints the fields by name. The download, launch and path replies report an
 * integer result with an error string. GetGamesStateRsp holds GameStateInfo records in a list, so
 * its encoding also depends on the tag layout of GameStateInfo.
 */
using System.Collections.Generic;
using System.Text;



#nullable disable



namespace PCGameCenterInterface
{


    /// <summary>
    /// Request carrying a source, a package name, an APK info string and an integer command at tags
    /// 0 to 3.
    /// </summary>
    public sealed class DownloadGameReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// String fields start empty rather than null, so a new request has a value for every
        /// string tag even if the caller never sets one.
        /// </summary>
        private string _sSource = "";

        private string _sPackageName = "";

        private string _sApkInfo = "";

        private int _iCommand;

        public string sSource
        {
            get { return this._sSource; }
            set { this._sSource = value; }
        }

        public string sPackageName
        {
            get { return this._sPackageName; }
            set { this._sPackageName = value; }
        }

        public string sApkInfo
        {
            get { return this._sApkInfo; }
            set { this._sApkInfo = value; }
        }

        public int iCommand
        {
            get { return this._iCommand; }
            set { this._iCommand = value; }
        }

        /// <summary>
        /// The tag order 0, 1, 2, 3 must stay in step with ReadFrom, because a peer decoding by tag
        /// would read a renumbered field as missing.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sSource, 0, true);

            _os.Write(this.sPackageName, 1, true);

            _os.Write(this.sApkInfo, 2, true);

            _os.Write(this.iCommand, 3);
        }

        /// <summary>
        /// Each Read passes the current field value as the fallback and marks the tag as optional,
        /// so a missing tag keeps the existing value. For example, a stream without tag 3 leaves
        /// iCommand at 0 on a new object.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sSource = _is.Read(this.sSource, 0, false);

            this.sPackageName = _is.Read(this.sPackageName, 1, false);

            this.sApkInfo = _is.Read(this.sApkInfo, 2, false);

            this.iCommand = _is.Read(this.iCommand, 3, false);
        }

        /// <summary>
        /// Display prints the fields in tag order under their property names, which is useful for
        /// logging and has no effect on encoding.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // The displayer wraps the caller's builder and indent level.
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sSource, "sSource");

            _ds.Display(this.sPackageName, "sPackageName");

            _ds.Display(this.sApkInfo, "sApkInfo");

            _ds.Display(this.iCommand, "iCommand");
        }
    }

    /// <summary>
    /// Download reply with the package name at tag 0, the result code at tag 1 and the error
    /// message at tag 2.
    /// </summary>
    public sealed class DownloadGameRsp : global::Wup.Jce.JceStruct
    {
        private string _sPackageName = "";

        private int _iResult;

        private string _sErrMsg = "";

        public string sPackageName
        {
            get { return this._sPackageName; }
            set { this._sPackageName = value; }
        }

        public int iResult
        {
            get { return this._iResult; }
            set { this._iResult = value; }
        }

        public string sErrMsg
        {
            get { return this._sErrMsg; }
            set { this._sErrMsg = value; }
        }

        /// <summary>
        /// The int result sits between the two strings at tag 1, so a reader must expect an integer
        /// at that position.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sPackageName, 0, true);

            _os.Write(this.iResult, 1);

            _os.Write(this.sErrMsg, 2, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sPackageName = _is.Read(this.sPackageName, 0, false);

            this.iResult = _is.Read(this.iResult, 1, false);

            this.sErrMsg = _is.Read(this.sErrMsg, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sPackageName, "sPackageName");

            _ds.Display(this.iResult, "iResult");

            _ds.Display(this.sErrMsg, "sErrMsg");
        }
    }

    /// <summary>
    /// Launch request with only a source and a package name, at tags 0 and 1.
    /// </summary>
    public sealed class LaunchGameReq : global::Wup.Jce.JceStruct
    {
        private string _sSource = "";
        private string _sPackageName = "";

        public string sSource
        {
            get { return this._sSource; }
            set { this._sSource = value; }
        }

        public string sPackageName
        {
            get { return this._sPackageName; }
            set { this._sPackageName = value; }
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sSource, 0, true);

            _os.Write(this.sPackageName, 1, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sSource = _is.Read(this.sSource, 0, false);

            this.sPackageName = _is.Read(this.sPackageName, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sSource, "sSource");

            _ds.Display(this.sPackageName, "sPackageName");
        }
    }

    /// <summary>
    /// Launch reply with the same field types and tags as DownloadGameRsp, so bytes from either
    /// reply decode field for field into the other.
    /// </summary>
    public sealed class LaunchGameRsp : global::Wup.Jce.JceStruct
    {
        private string _sPackageName = "";

        private int _iResult;

        private string _sErrMsg = "";

        public string sPackageName
        {
            get { return this._sPackageName; }
            set { this._sPackageName = value; }
        }

        public int iResult
        {
            get { return this._iResult; }
            set { this._iResult = value; }
        }

        public string sErrMsg
        {
            get { return this._sErrMsg; }
            set { this._sErrMsg = value; }
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sPackageName, 0, true);

            _os.Write(this.iResult, 1);

            _os.Write(this.sErrMsg, 2, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sPackageName = _is.Read(this.sPackageName, 0, false);

            this.iResult = _is.Read(this.iResult, 1, false);

            this.sErrMsg = _is.Read(this.sErrMsg, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sPackageName, "sPackageName");

            _ds.Display(this.iResult, "iResult");

            _ds.Display(this.sErrMsg, "sErrMsg");
        }
    }

    /// <summary>
    /// Game-center state request that sends only the source string, at tag 0.
    /// </summary>
    public sealed class GetGameCenterStateReq : global::Wup.Jce.JceStruct
    {
        private string _sSource = "";

        public string sSource
        {
            get { return this._sSource; }
            set { this._sSource = value; }
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sSource, 0, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sSource = _is.Read(this.sSource, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sSource, "sSource");
        }
    }

    /// <summary>
    /// Reply holding a single integer state at tag 0.
    /// </summary>
    public sealed class GetGameCenterStateRsp : global::Wup.Jce.JceStruct
    {
        private int _iState;

        public int iState
        {
            get { return this._iState; }
            set { this._iState = value; }
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.iState, "iState");
        }
    }

    /// <summary>
    /// Per-game status record used in the GetGamesStateRsp list: package name, integer state and
    /// integer download progress at tags 0 to 2.
    /// </summary>
    public sealed class GameStateInfo : global::Wup.Jce.JceStruct
    {
        private string _sPackageName = "";

        private int _iState;

        private int _iDownloadProgress;

        public string sPackageName
        {
            get { return this._sPackageName; }
            set { this._sPackageName = value; }
        }

        public int iState
        {
            get { return this._iState; }
            set { this._iState = value; }
        }

        public int iDownloadProgress
        {
            get { return this._iDownloadProgress; }
            set { this._iDownloadProgress = value; }
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sPackageName, 0, true);

            _os.Write(this.iState, 1);

            _os.Write(this.iDownloadProgress, 2);
        }

        /// <summary>
        /// A missing tag keeps the current value, so a new record without tag 2 reports
        /// iDownloadProgress as 0.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sPackageName = _is.Read(this.sPackageName, 0, false);

            this.iState = _is.Read(this.iState, 1, false);

            this.iDownloadProgress = _is.Read(this.iDownloadProgress, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sPackageName, "sPackageName");

            _ds.Display(this.iState, "iState");

            _ds.Display(this.iDownloadProgress, "iDownloadProgress");
        }
    }

    /// <summary>
    /// Asks for the state of several packages at once, with the source at tag 0 and the
    /// package-name list at tag 1.
    /// </summary>
    public sealed class GetGamesStateReq : global::Wup.Jce.JceStruct
    {
        private string _sSource = "";

        public string sSource
        {
            get { return this._sSource; }
            set { this._sSource = value; }
        }

        /// <summary>
        /// This auto-property has no initializer, so unlike the string fields it stays null until
        /// it is set or read from a stream.
        /// </summary>
        public List<string> vPackageNames { get; set; }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sSource, 0, true);

            // Casting the list to object makes the compiler pick the writer's object overload.
            _os.Write((object)this.vPackageNames, 1);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sSource = _is.Read(this.sSource, 0, false);

            // The current list is the fallback for Read, and the result is cast back to
            // List<string>.
            this.vPackageNames = (List<string>)_is.Read(this.vPackageNames, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sSource, "sSource");

            _ds.Display(this.vPackageNames, "vPackageNames");
        }
    }

    /// <summary>
    /// Reply carrying a list of GameStateInfo records at tag 0.
    /// </summary>
    public sealed class GetGamesStateRsp : global::Wup.Jce.JceStruct
    {
        public List<GameStateInfo> vGamesState { get; set; }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object)this.vGamesState, 0);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // The elements are GameStateInfo structs, so their own tags must also match on both
            // ends for the list to decode.
            this.vGamesState = (List<GameStateInfo>)_is.Read(this.vGamesState, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.vGamesState, "vGamesState");
        }
    }

    /// <summary>
    /// Request for the local game list, with the source at tag 0.
    /// </summary>
    public sealed class GetLocalGameListReq : global::Wup.Jce.JceStruct
    {
        private string _sSource = "";

        public string sSource
        {
            get { return this._sSource; }
            set { this._sSource = value; }
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sSource, 0, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sSource = _is.Read(this.sSource, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sSource, "sSource");
        }
    }

    /// <summary>
    /// Reply listing local games as strings at tag 0; the list is null until it is set or read.
    /// </summary>
    public sealed class GetLocalGameListRsp : global::Wup.Jce.JceStruct
    {
        public List<string> vLocalGameList { get; set; }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object)this.vLocalGameList, 0);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.vLocalGameList = (List<string>)_is.Read(this.vLocalGameList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.vLocalGameList, "vLocalGameList");
        }
    }

    /// <summary>
    /// Request holding a single path string at tag 0.
    /// </summary>
    public sealed class DllInjectReq : global::Wup.Jce.JceStruct
    {
        private string _sPath = "";

        public string sPath
        {
            get { return this._sPath; }
            set { this._sPath = value; }
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sPath, 0, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.sPath = _is.Read(this.sPath, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.sPath, "sPath");
        }
    }

    /// <summary>
    /// Reply with the result code at tag 0 and the error message at tag 1. Unlike the other replies
    /// it has no package name, so its tag 0 is an int.
    /// </summary>
    public sealed class DllInjectRsp : global::Wup.Jce.JceStruct
    {
        private int _iResult;

        private string _sErrMsg = "";

        public int iResult
        {
            get { return this._iResult; }
            set { this._iResult = value; }
        }

        public string sErrMsg
        {
            get { return this._sErrMsg; }
            set { this._sErrMsg = value; }
        }

        /// <summary>
        /// The result is written before the message here, the reverse of the download and launch
        /// replies, where tag 0 is the package name.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iResult, 0);

            _os.Write(this.sErrMsg, 1, true);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.iResult = _is.Read(this.iResult, 0, false);

            this.sErrMsg = _is.Read(this.sErrMsg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.iResult, "iResult");

            _ds.Display(this.sErrMsg, "sErrMsg");
        }
    }

}
