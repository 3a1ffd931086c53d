/*
 * Holds thirteen values (ten strings, one int and two longs) and converts them to and from the Jce
 * tagged binary format. WriteTo emits each value under a fixed tag from 0 to 12, ReadFrom reads
 * the same tags back into the properties, and Display prints them as labelled text. All three
 * methods walk the fields in the same order. The bytes carry the tag numbers, not the property
 * names, so the tags are the contract with whatever writes or reads this struct.
 * GameHandleAlertInfo embeds an instance at its tag 1.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease {
    public sealed class ApkInfo : JceStruct {

        public int gameId {
            get {
                return _gameId;
            }
            set {
                _gameId = value;
            }
        }

        public string apkUrl {
            get {
                return _apkUrl;
            }
            set {
                _apkUrl = value;
            }
        }

        public string apkName {
            get {
                return _apkName;
            }
            set {
                _apkName = value;
            }
        }

        public string apkMd5 {
            get {
                return _apkMd5;
            }
            set {
                _apkMd5 = value;
            }
        }

        public string chId {
            get {
                return _chId;
            }
            set {
                _chId = value;
            }
        }

        public long anchorId {
            get {
                return _anchorId;
            }
            set {
                _anchorId = value;
            }
        }

        public string extFromId {
            get {
                return _extFromId;
            }
            set {
                _extFromId = value;
            }
        }

        public string curFromId {
            get {
                return _curFromId;
            }
            set {
                _curFromId = value;
            }
        }

        public string gameName {
            get {
                return _gameName;
            }
            set {
                _gameName = value;
            }
        }

        public string gameIcon {
            get {
                return _gameIcon;
            }
            set {
                _gameIcon = value;
            }
        }

        public long versionCode {
            get {
                return _versionCode;
            }
            set {
                _versionCode = value;
            }
        }

        public string adrFileSize {
            get {
                return _adrFileSize;
            }
            set {
                _adrFileSize = value;
            }
        }

        public string adrVersion {
            get {
                return _adrVersion;
            }
            set {
                _adrVersion = value;
            }
        }


        /// <summary>
        /// Strings start as empty text instead of null, and numbers start at zero, so a new
        /// instance can be written without setting anything first. These are also the values
        /// ReadFrom leaves in place when a fresh instance meets data that lacks a tag.
        /// </summary>
        internal int _gameId = default(int);
        internal string _apkUrl = "";
        internal string _apkName = "";
        internal string _apkMd5 = "";
        internal string _chId = "";
        internal long _anchorId = default(long);
        internal string _extFromId = "";
        internal string _curFromId = "";
        internal string _gameName = "";
        internal string _gameIcon = "";
        internal long _versionCode = default(long);
        internal string _adrFileSize = "";
        internal string _adrVersion = "";

        public ApkInfo() {
        }

        /// <summary>
        /// Each tag here must match the one ReadFrom uses for the same property. Swapping or
        /// renumbering tags makes existing bytes decode into the wrong field. The int and long
        /// values use the two-argument overload, while every string call adds true as a third
        /// argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(gameId, 0);
            _os.Write(apkUrl, 1, true);
            _os.Write(apkName, 2, true);
            _os.Write(apkMd5, 3, true);
            _os.Write(chId, 4, true);
            _os.Write(anchorId, 5);
            _os.Write(extFromId, 6, true);
            _os.Write(curFromId, 7, true);
            _os.Write(gameName, 8, true);
            _os.Write(gameIcon, 9, true);
            _os.Write(versionCode, 10);
            _os.Write(adrFileSize, 11, true);
            _os.Write(adrVersion, 12, true);
        }

        /// <summary>
        /// Each Read takes the property's current value as its fallback and false as the required
        /// flag, so a missing tag keeps that value instead of raising an error. Reusing one
        /// instance for several reads can therefore carry old values into fields the new data
        /// omits.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            gameId = _is.Read(gameId, 0, false);
            apkUrl = _is.Read(apkUrl, 1, false);
            apkName = _is.Read(apkName, 2, false);
            apkMd5 = _is.Read(apkMd5, 3, false);
            chId = _is.Read(chId, 4, false);
            anchorId = _is.Read(anchorId, 5, false);
            extFromId = _is.Read(extFromId, 6, false);
            curFromId = _is.Read(curFromId, 7, false);
            gameName = _is.Read(gameName, 8, false);
            gameIcon = _is.Read(gameIcon, 9, false);
            versionCode = _is.Read(versionCode, 10, false);
            adrFileSize = _is.Read(adrFileSize, 11, false);
            adrVersion = _is.Read(adrVersion, 12, false);
        }

        /// <summary>
        /// Appends all thirteen values in tag order to the builder, each labelled with its property
        /// name, at the indent set by _level. The object is not changed.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gameId, "gameId");
            _ds.Display(apkUrl, "apkUrl");
            _ds.Display(apkName, "apkName");
            _ds.Display(apkMd5, "apkMd5");
            _ds.Display(chId, "chId");
            _ds.Display(anchorId, "anchorId");
            _ds.Display(extFromId, "extFromId");
            _ds.Display(curFromId, "curFromId");
            _ds.Display(gameName, "gameName");
            _ds.Display(gameIcon, "gameIcon");
            _ds.Display(versionCode, "versionCode");
            _ds.Display(adrFileSize, "adrFileSize");
            _ds.Display(adrVersion, "adrVersion");
        }

    };
}
