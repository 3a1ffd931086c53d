/*
 * Flat JCE struct of nineteen fields on tags 0 through 18: five ints and fourteen strings. WriteTo
 * writes every field in ascending tag order, ReadFrom reads each tag back as optional, and Display
 * lists them under their property names in the same order. No field is a nested struct or a list,
 * so a round trip is a plain sequence of numbers and strings. Every string field starts empty
 * rather than null.
 */
using System.Text;
using Wup.Jce;
namespace GameRelease
{
    public sealed class HandleAlertInfo : JceStruct
    {
        /// <summary>
        /// custom and fontMode take the first two tags, 0 and 1. They are bare ints with no range
        /// check, so any value set here is written as is.
        /// </summary>
        private int _custom;
        public int custom
        {
            get { return _custom; }
            set { _custom = value; }
        }
        private int _fontMode;
        public int fontMode
        {
            get { return _fontMode; }
            set { _fontMode = value; }
        }
        private string _alertBgImg = "";
        public string alertBgImg
        {
            get { return _alertBgImg; }
            set { _alertBgImg = value; }
        }
        private string _btnBgImg = "";
        public string btnBgImg
        {
            get { return _btnBgImg; }
            set { _btnBgImg = value; }
        }
        private string _actionTxt = "";
        public string actionTxt
        {
            get { return _actionTxt; }
            set { _actionTxt = value; }
        }
        private string _gameUrl = "";
        public string gameUrl
        {
            get { return _gameUrl; }
            set { _gameUrl = value; }
        }
        /// <summary>
        /// actionType at tag 6 sits between the strings of tags 5 and 7. This class only stores and
        /// transfers the number and gives it no meaning.
        /// </summary>
        private int _actionType;
        public int actionType
        {
            get { return _actionType; }
            set { _actionType = value; }
        }
        private string _actName = "";
        public string actName
        {
            get { return _actName; }
            set { _actName = value; }
        }
        private string _actFullName = "";
        public string actFullName
        {
            get { return _actFullName; }
            set { _actFullName = value; }
        }
        private string _jumpUrl = "";
        public string jumpUrl
        {
            get { return _jumpUrl; }
            set { _jumpUrl = value; }
        }
        private string _apkInfo = "";
        public string apkInfo
        {
            get { return _apkInfo; }
            set { _apkInfo = value; }
        }
        private string _authInfo = "";
        public string authInfo
        {
            get { return _authInfo; }
            set { _authInfo = value; }
        }
        private string _cloudGamePcLink = "";
        public string cloudGamePcLink
        {
            get { return _cloudGamePcLink; }
            set { _cloudGamePcLink = value; }
        }
        private string _viewUrl = "";
        public string viewUrl
        {
            get { return _viewUrl; }
            set { _viewUrl = value; }
        }
        /// <summary>
        /// isSimulater keeps its spelling as the property name, and Display prints that same name.
        /// Renaming it changes the debug text but not the serialized form, which depends only on
        /// tag 14.
        /// </summary>
        private int _isSimulater;
        public int isSimulater
        {
            get { return _isSimulater; }
            set { _isSimulater = value; }
        }
        /// <summary>
        /// queryRandomTime is stored as given; nothing in this struct derives, bounds or randomises
        /// it.
        /// </summary>
        private int _queryRandomTime;
        public int queryRandomTime
        {
            get { return _queryRandomTime; }
            set { _queryRandomTime = value; }
        }
        private string _entranceTxt = "";
        public string entranceTxt
        {
            get { return _entranceTxt; }
            set { _entranceTxt = value; }
        }
        private string _alertTag = "";
        public string alertTag
        {
            get { return _alertTag; }
            set { _alertTag = value; }
        }
        /// <summary>
        /// traceId is the last tag, 18. A field added after it would need tag 19 in both WriteTo
        /// and ReadFrom to stay matched.
        /// </summary>
        private string _traceId = "";
        public string traceId
        {
            get { return _traceId; }
            set { _traceId = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // These tag numbers form the serialized layout. Each one must equal the tag ReadFrom
            // uses for the same field, and the calls run in ascending tag order.
            _os.Write(this.custom, 0);
            _os.Write(this.fontMode, 1);
            _os.Write(this.alertBgImg, 2, true);
            _os.Write(this.btnBgImg, 3, true);
            _os.Write(this.actionTxt, 4, true);
            _os.Write(this.gameUrl, 5, true);
            _os.Write(this.actionType, 6);
            _os.Write(this.actName, 7, true);
            _os.Write(this.actFullName, 8, true);
            _os.Write(this.jumpUrl, 9, true);
            _os.Write(this.apkInfo, 10, true);
            _os.Write(this.authInfo, 11, true);
            _os.Write(this.cloudGamePcLink, 12, true);
            _os.Write(this.viewUrl, 13, true);
            _os.Write(this.isSimulater, 14);
            _os.Write(this.queryRandomTime, 15);
            _os.Write(this.entranceTxt, 16, true);
            _os.Write(this.alertTag, 17, true);
            _os.Write(this.traceId, 18, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Every Read here passes false and the current value. So input that stops after tag 14
            // leaves queryRandomTime, entranceTxt, alertTag and traceId holding whatever this
            // instance already had.
            this.custom = _is.Read(this.custom, 0, false);
            this.fontMode = _is.Read(this.fontMode, 1, false);
            this.alertBgImg = _is.Read(this.alertBgImg, 2, false);
            this.btnBgImg = _is.Read(this.btnBgImg, 3, false);
            this.actionTxt = _is.Read(this.actionTxt, 4, false);
            this.gameUrl = _is.Read(this.gameUrl, 5, false);
            this.actionType = _is.Read(this.actionType, 6, false);
            this.actName = _is.Read(this.actName, 7, false);
            this.actFullName = _is.Read(this.actFullName, 8, false);
            this.jumpUrl = _is.Read(this.jumpUrl, 9, false);
            this.apkInfo = _is.Read(this.apkInfo, 10, false);
            this.authInfo = _is.Read(this.authInfo, 11, false);
            this.cloudGamePcLink = _is.Read(this.cloudGamePcLink, 12, false);
            this.viewUrl = _is.Read(this.viewUrl, 13, false);
            this.isSimulater = _is.Read(this.isSimulater, 14, false);
            this.queryRandomTime = _is.Read(this.queryRandomTime, 15, false);
            this.entranceTxt = _is.Read(this.entranceTxt, 16, false);
            this.alertTag = _is.Read(this.alertTag, 17, false);
            this.traceId = _is.Read(this.traceId, 18, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            // A single JceDisplayer at the given level receives each field, labelled with its
            // property name, in tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.custom, "custom");
            _ds.Display(this.fontMode, "fontMode");
            _ds.Display(this.alertBgImg, "alertBgImg");
            _ds.Display(this.btnBgImg, "btnBgImg");
            _ds.Display(this.actionTxt, "actionTxt");
            _ds.Display(this.gameUrl, "gameUrl");
            _ds.Display(this.actionType, "actionType");
            _ds.Display(this.actName, "actName");
            _ds.Display(this.actFullName, "actFullName");
            _ds.Display(this.jumpUrl, "jumpUrl");
            _ds.Display(this.apkInfo, "apkInfo");
            _ds.Display(this.authInfo, "authInfo");
            _ds.Display(this.cloudGamePcLink, "cloudGamePcLink");
            _ds.Display(this.viewUrl, "viewUrl");
            _ds.Display(this.isSimulater, "isSimulater");
            _ds.Display(this.queryRandomTime, "queryRandomTime");
            _ds.Display(this.entranceTxt, "entranceTxt");
            _ds.Display(this.alertTag, "alertTag");
            _ds.Display(this.traceId, "traceId");
        }
    }
}
