/*
 * Describes one version record with nineteen tagged values: integers, many strings, and a list of
 * ExtComEndpoint. WriteTo encodes them under tags 0 to 18 in order, ReadFrom decodes the same tags
 * into the same properties, and Display prints them by name. The tag numbers tie the three methods
 * together. Every string field starts as "" and only the endpoint list starts null, so a freshly
 * built record has a value for each field except that list.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class ExtVersion : JceStruct
    {
        private int _extVersionId;
        private string _extName = "";
        private string _extAuthorName = "";
        private string _extVersion = "";
        private int _extVersionType;
        private int _extVersionAudit;
        private int _extVersionDisable;
        private int _extIsEbs;
        private string _extEbsDomain = "";
        private string _extTestUri = "";
        private string _extResourceUrl = "";
        private string _extBuildUrl = "";
        private string _extLogo = "";
        private string _extIcon = "";
        private string _extBrief = "";
        private string _extDesc = "";
        /// <summary>
        /// The only reference field that is not a string, and the only field that starts null;
        /// ReadFrom replaces it with whatever list tag 16 holds.
        /// </summary>
        private List<ExtComEndpoint> _extEndpoints;
        private string _extSdkVersion = "";
        /// <summary>
        /// Holds the highest tag, 18. A new field needs an unused tag, 19 or above, added to
        /// WriteTo, ReadFrom and Display alike.
        /// </summary>
        private int _extVersionOnline;

        public int extVersionId
        {
            get { return this._extVersionId; }
            set { this._extVersionId = value; }
        }

        public string extName
        {
            get { return this._extName; }
            set { this._extName = value; }
        }

        public string extAuthorName
        {
            get { return this._extAuthorName; }
            set { this._extAuthorName = value; }
        }

        public string extVersion
        {
            get { return this._extVersion; }
            set { this._extVersion = value; }
        }

        public int extVersionType
        {
            get { return this._extVersionType; }
            set { this._extVersionType = value; }
        }

        public int extVersionAudit
        {
            get { return this._extVersionAudit; }
            set { this._extVersionAudit = value; }
        }

        public int extVersionDisable
        {
            get { return this._extVersionDisable; }
            set { this._extVersionDisable = value; }
        }

        public int extIsEbs
        {
            get { return this._extIsEbs; }
            set { this._extIsEbs = value; }
        }

        public string extEbsDomain
        {
            get { return this._extEbsDomain; }
            set { this._extEbsDomain = value; }
        }

        public string extTestUri
        {
            get { return this._extTestUri; }
            set { this._extTestUri = value; }
        }

        public string extResourceUrl
        {
            get { return this._extResourceUrl; }
            set { this._extResourceUrl = value; }
        }

        public string extBuildUrl
        {
            get { return this._extBuildUrl; }
            set { this._extBuildUrl = value; }
        }

        public string extLogo
        {
            get { return this._extLogo; }
            set { this._extLogo = value; }
        }

        public string extIcon
        {
            get { return this._extIcon; }
            set { this._extIcon = value; }
        }

        public string extBrief
        {
            get { return this._extBrief; }
            set { this._extBrief = value; }
        }

        public string extDesc
        {
            get { return this._extDesc; }
            set { this._extDesc = value; }
        }

        public List<ExtComEndpoint> extEndpoints
        {
            get { return this._extEndpoints; }
            set { this._extEndpoints = value; }
        }

        public string extSdkVersion
        {
            get { return this._extSdkVersion; }
            set { this._extSdkVersion = value; }
        }

        public int extVersionOnline
        {
            get { return this._extVersionOnline; }
            set { this._extVersionOnline = value; }
        }

        /// <summary>
        /// Tags run 0 to 18 with no gaps. The string fields pass an extra false to Write and the
        /// integer fields do not; reordering lines is harmless, but changing a tag number breaks
        /// decoding by any reader that expects the old layout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.extVersionId, 0);
            // String overload of Write, called the same way for every string tag below.
            _os.Write(this.extName, 1, false);
            _os.Write(this.extAuthorName, 2, false);
            _os.Write(this.extVersion, 3, false);
            _os.Write(this.extVersionType, 4);
            _os.Write(this.extVersionAudit, 5);
            _os.Write(this.extVersionDisable, 6);
            _os.Write(this.extIsEbs, 7);
            _os.Write(this.extEbsDomain, 8, false);
            _os.Write(this.extTestUri, 9, false);
            _os.Write(this.extResourceUrl, 10, false);
            _os.Write(this.extBuildUrl, 11, false);
            _os.Write(this.extLogo, 12, false);
            _os.Write(this.extIcon, 13, false);
            _os.Write(this.extBrief, 14, false);
            _os.Write(this.extDesc, 15, false);
            // The list goes through the object overload, which chooses the encoding from the
            // runtime type of extEndpoints.
            _os.Write((object)this.extEndpoints, 16);
            _os.Write(this.extSdkVersion, 17, false);
            _os.Write(this.extVersionOnline, 18);
        }

        /// <summary>
        /// Each property is read with its current value as fallback and as optional, so a message
        /// with only tags 0 and 1 updates extVersionId and extName and leaves the other seventeen
        /// fields unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.extVersionId = (int)_is.Read(this.extVersionId, 0, false);
            // String reads return the value directly with no cast, while the integer reads below
            // cast the result to int.
            this.extName = _is.Read(this.extName, 1, false);
            this.extAuthorName = _is.Read(this.extAuthorName, 2, false);
            this.extVersion = _is.Read(this.extVersion, 3, false);
            this.extVersionType = (int)_is.Read(this.extVersionType, 4, false);
            this.extVersionAudit = (int)_is.Read(this.extVersionAudit, 5, false);
            this.extVersionDisable = (int)_is.Read(this.extVersionDisable, 6, false);
            this.extIsEbs = (int)_is.Read(this.extIsEbs, 7, false);
            this.extEbsDomain = _is.Read(this.extEbsDomain, 8, false);
            this.extTestUri = _is.Read(this.extTestUri, 9, false);
            this.extResourceUrl = _is.Read(this.extResourceUrl, 10, false);
            this.extBuildUrl = _is.Read(this.extBuildUrl, 11, false);
            this.extLogo = _is.Read(this.extLogo, 12, false);
            this.extIcon = _is.Read(this.extIcon, 13, false);
            this.extBrief = _is.Read(this.extBrief, 14, false);
            this.extDesc = _is.Read(this.extDesc, 15, false);
            // Reads the endpoint list from tag 16; when that tag is missing, the field stays as it
            // was, null on a fresh object.
            this.extEndpoints = (List<ExtComEndpoint>)_is.Read<List<ExtComEndpoint>>(this.extEndpoints, 16, false);
            this.extSdkVersion = _is.Read(this.extSdkVersion, 17, false);
            this.extVersionOnline = (int)_is.Read(this.extVersionOnline, 18, false);
        }

        /// <summary>
        /// Prints every field in the same order and under the same name as its property, so output
        /// lines follow tag order 0 to 18.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.extVersionId, "extVersionId");
            displayer.Display(this.extName, "extName");
            displayer.Display(this.extAuthorName, "extAuthorName");
            displayer.Display(this.extVersion, "extVersion");
            displayer.Display(this.extVersionType, "extVersionType");
            displayer.Display(this.extVersionAudit, "extVersionAudit");
            displayer.Display(this.extVersionDisable, "extVersionDisable");
            displayer.Display(this.extIsEbs, "extIsEbs");
            displayer.Display(this.extEbsDomain, "extEbsDomain");
            displayer.Display(this.extTestUri, "extTestUri");
            displayer.Display(this.extResourceUrl, "extResourceUrl");
            displayer.Display(this.extBuildUrl, "extBuildUrl");
            displayer.Display(this.extLogo, "extLogo");
            displayer.Display(this.extIcon, "extIcon");
            displayer.Display(this.extBrief, "extBrief");
            displayer.Display(this.extDesc, "extDesc");
            // The type argument is the element type, so each ExtComEndpoint in the list is
            // rendered as a struct.
            displayer.Display<ExtComEndpoint>(this.extEndpoints, "extEndpoints");
            displayer.Display(this.extSdkVersion, "extSdkVersion");
            displayer.Display(this.extVersionOnline, "extVersionOnline");
        }
    }
}
