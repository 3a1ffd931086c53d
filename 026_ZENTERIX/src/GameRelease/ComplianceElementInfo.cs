/*
 * Groups four compliance texts for a game (publisher, APK permissions, privacy policy and
 * introduction) as a JCE struct with string tags 0 to 3. WriteTo, ReadFrom and Display use the
 * same order.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class ComplianceElementInfo : JceStruct
    {
        public ComplianceElementInfo()
        {
        }

        public string gamePublisher
        {
            get
            {
                return _gamePublisher;
            }
            set
            {
                _gamePublisher = value;
            }
        }

        public string apkPermission
        {
            get
            {
                return _apkPermission;
            }
            set
            {
                _apkPermission = value;
            }
        }

        public string privacyPolicy
        {
            get
            {
                return _privacyPolicy;
            }
            set
            {
                _privacyPolicy = value;
            }
        }

        public string gameIntro
        {
            get
            {
                return _gameIntro;
            }
            set
            {
                _gameIntro = value;
            }
        }

        /// <summary>
        /// All four fields are strings, so every write passes the extra true argument. No write
        /// here goes through the int or struct path.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(gamePublisher, 0, true);
            _os.Write(apkPermission, 1, true);
            _os.Write(privacyPolicy, 2, true);
            _os.Write(gameIntro, 3, true);
        }

        /// <summary>
        /// Optional reads: a stream holding only tag 2 fills privacyPolicy, and the other three
        /// remain "".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            gamePublisher = _is.Read(gamePublisher, 0, false);
            apkPermission = _is.Read(apkPermission, 1, false);
            privacyPolicy = _is.Read(privacyPolicy, 2, false);
            gameIntro = _is.Read(gameIntro, 3, false);
        }

        /// <summary>
        /// Prints the four texts by name at the given level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gamePublisher, "gamePublisher");
            _ds.Display(apkPermission, "apkPermission");
            _ds.Display(privacyPolicy, "privacyPolicy");
            _ds.Display(gameIntro, "gameIntro");
        }

        /// <summary>
        /// Initializing to "" means an unset field is written as an empty string rather than passed
        /// to the stream as null.
        /// </summary>
        private string _gamePublisher = "";
        private string _apkPermission = "";
        private string _privacyPolicy = "";
        private string _gameIntro = "";
    }
}
