/*
 * Holds eighteen display settings, seventeen strings and one integer, and moves them to and from
 * the Jce tagged format through the three JceStruct overrides. WriteTo emits each property under a
 * fixed tag from 0 to 17. ReadFrom pulls the same tags back into the same properties. Display
 * appends a labelled text dump of every field. The tag numbers are the only link between writer
 * and reader, so both methods must keep identical tag-to-field pairs for data written by one side
 * to be read by the other.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class AppIdentityV2 : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Every string field starts as empty text rather than null, so a new instance has a usable
        /// value in each field before any setter runs.
        /// </summary>
        private string _sBasicResourceUrl = "";
        private string _sBasicColor = "";
        private string _sNickColor = "";
        private string _sNumberColor = "";
        private string _sEffectUrl = "";
        private string _sScornerMark = "";
        /// <summary>
        /// The three God fields at tags 6 to 8 match sBasicColor, sNickColor and sNumberColor by
        /// name, but the code treats them as independent values and never derives one from another.
        /// </summary>
        private string _sGodBasicColor = "";
        private string _sGodNickColor = "";
        private string _sGodNumberColor = "";
        private string _sFallDownNormal = "";
        private string _sFallDownClick = "";
        /// <summary>
        /// The High fields at tags 11 to 13 and 14 to 16 repeat the six color fields above under
        /// new tags; nothing here copies or falls back between a High field and its counterpart, so
        /// each must be set on its own.
        /// </summary>
        private string _sBasicColorHigh = "";
        private string _sNickColorHigh = "";
        private string _sNumberColorHigh = "";
        private string _sGodBasicColorHigh = "";
        private string _sGodNickColorHigh = "";
        private string _sGodNumberColorHigh = "";
        /// <summary>
        /// The only non-string field; it starts at 0 and travels as an integer under tag 17.
        /// </summary>
        private int _iPropViewId = 0;

        /// <summary>
        /// Like every property in this class, the accessors store and return the backing field
        /// directly with no check, so null or any text passes unchanged to WriteTo and Display.
        /// </summary>
        public string sBasicResourceUrl
        {
            get
            {
                return this._sBasicResourceUrl;
            }
            set
            {
                this._sBasicResourceUrl = value;
            }
        }

        public string sBasicColor
        {
            get
            {
                return this._sBasicColor;
            }
            set
            {
                this._sBasicColor = value;
            }
        }

        public string sNickColor
        {
            get
            {
                return this._sNickColor;
            }
            set
            {
                this._sNickColor = value;
            }
        }

        public string sNumberColor
        {
            get
            {
                return this._sNumberColor;
            }
            set
            {
                this._sNumberColor = value;
            }
        }

        public string sEffectUrl
        {
            get
            {
                return this._sEffectUrl;
            }
            set
            {
                this._sEffectUrl = value;
            }
        }

        public string sScornerMark
        {
            get
            {
                return this._sScornerMark;
            }
            set
            {
                this._sScornerMark = value;
            }
        }

        public string sGodBasicColor
        {
            get
            {
                return this._sGodBasicColor;
            }
            set
            {
                this._sGodBasicColor = value;
            }
        }

        public string sGodNickColor
        {
            get
            {
                return this._sGodNickColor;
            }
            set
            {
                this._sGodNickColor = value;
            }
        }

        public string sGodNumberColor
        {
            get
            {
                return this._sGodNumberColor;
            }
            set
            {
                this._sGodNumberColor = value;
            }
        }

        public string sFallDownNormal
        {
            get
            {
                return this._sFallDownNormal;
            }
            set
            {
                this._sFallDownNormal = value;
            }
        }

        public string sFallDownClick
        {
            get
            {
                return this._sFallDownClick;
            }
            set
            {
                this._sFallDownClick = value;
            }
        }

        public string sBasicColorHigh
        {
            get
            {
                return this._sBasicColorHigh;
            }
            set
            {
                this._sBasicColorHigh = value;
            }
        }

        public string sNickColorHigh
        {
            get
            {
                return this._sNickColorHigh;
            }
            set
            {
                this._sNickColorHigh = value;
            }
        }

        public string sNumberColorHigh
        {
            get
            {
                return this._sNumberColorHigh;
            }
            set
            {
                this._sNumberColorHigh = value;
            }
        }

        public string sGodBasicColorHigh
        {
            get
            {
                return this._sGodBasicColorHigh;
            }
            set
            {
                this._sGodBasicColorHigh = value;
            }
        }

        public string sGodNickColorHigh
        {
            get
            {
                return this._sGodNickColorHigh;
            }
            set
            {
                this._sGodNickColorHigh = value;
            }
        }

        public string sGodNumberColorHigh
        {
            get
            {
                return this._sGodNumberColorHigh;
            }
            set
            {
                this._sGodNumberColorHigh = value;
            }
        }

        /// <summary>
        /// Any int is accepted, negatives included; no range is enforced here.
        /// </summary>
        public int iPropViewId
        {
            get
            {
                return this._iPropViewId;
            }
            set
            {
                this._iPropViewId = value;
            }
        }

        /// <summary>
        /// Writes the fields in ascending tag order 0 to 17; renumbering a tag changes what a
        /// reader using the current numbering maps each value to.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Each string write passes a third true argument that the integer write at tag 17 does
            // not; a new string field should use the same overload as its neighbours.
            _os.Write(this.sBasicResourceUrl, 0, true);
            _os.Write(this.sBasicColor, 1, true);
            _os.Write(this.sNickColor, 2, true);
            _os.Write(this.sNumberColor, 3, true);
            _os.Write(this.sEffectUrl, 4, true);
            _os.Write(this.sScornerMark, 5, true);
            _os.Write(this.sGodBasicColor, 6, true);
            _os.Write(this.sGodNickColor, 7, true);
            _os.Write(this.sGodNumberColor, 8, true);
            _os.Write(this.sFallDownNormal, 9, true);
            _os.Write(this.sFallDownClick, 10, true);
            _os.Write(this.sBasicColorHigh, 11, true);
            _os.Write(this.sNickColorHigh, 12, true);
            _os.Write(this.sNumberColorHigh, 13, true);
            _os.Write(this.sGodBasicColorHigh, 14, true);
            _os.Write(this.sGodNickColorHigh, 15, true);
            _os.Write(this.sGodNumberColorHigh, 16, true);
            // The overload is picked by the property's int type, so changing that type would
            // change how tag 17 is encoded.
            _os.Write(this.iPropViewId, 17);
        }

        /// <summary>
        /// The current property value is passed as the fallback and false marks each tag as
        /// optional. A stream without a given tag leaves that property unchanged: if a sender
        /// writes only tags 0 to 16, iPropViewId stays 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Because the fallback is the live value, ReadFrom on a reused instance keeps old
            // values for missing tags instead of resetting them.
            this.sBasicResourceUrl = _is.Read(this.sBasicResourceUrl, 0, false);
            this.sBasicColor = _is.Read(this.sBasicColor, 1, false);
            this.sNickColor = _is.Read(this.sNickColor, 2, false);
            this.sNumberColor = _is.Read(this.sNumberColor, 3, false);
            this.sEffectUrl = _is.Read(this.sEffectUrl, 4, false);
            this.sScornerMark = _is.Read(this.sScornerMark, 5, false);
            this.sGodBasicColor = _is.Read(this.sGodBasicColor, 6, false);
            this.sGodNickColor = _is.Read(this.sGodNickColor, 7, false);
            this.sGodNumberColor = _is.Read(this.sGodNumberColor, 8, false);
            this.sFallDownNormal = _is.Read(this.sFallDownNormal, 9, false);
            this.sFallDownClick = _is.Read(this.sFallDownClick, 10, false);
            this.sBasicColorHigh = _is.Read(this.sBasicColorHigh, 11, false);
            this.sNickColorHigh = _is.Read(this.sNickColorHigh, 12, false);
            this.sNumberColorHigh = _is.Read(this.sNumberColorHigh, 13, false);
            this.sGodBasicColorHigh = _is.Read(this.sGodBasicColorHigh, 14, false);
            this.sGodNickColorHigh = _is.Read(this.sGodNickColorHigh, 15, false);
            this.sGodNumberColorHigh = _is.Read(this.sGodNumberColorHigh, 16, false);
            this.iPropViewId = _is.Read(this.iPropViewId, 17, false);
        }

        /// <summary>
        /// Wraps the caller's StringBuilder and level in a JceDisplayer and appends each field with
        /// its label in tag order; the labels exist only in this text, since WriteTo and ReadFrom
        /// know fields by tag alone.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sBasicResourceUrl, "sBasicResourceUrl");
            _ds.Display(this.sBasicColor, "sBasicColor");
            _ds.Display(this.sNickColor, "sNickColor");
            _ds.Display(this.sNumberColor, "sNumberColor");
            _ds.Display(this.sEffectUrl, "sEffectUrl");
            _ds.Display(this.sScornerMark, "sScornerMark");
            _ds.Display(this.sGodBasicColor, "sGodBasicColor");
            _ds.Display(this.sGodNickColor, "sGodNickColor");
            _ds.Display(this.sGodNumberColor, "sGodNumberColor");
            _ds.Display(this.sFallDownNormal, "sFallDownNormal");
            _ds.Display(this.sFallDownClick, "sFallDownClick");
            _ds.Display(this.sBasicColorHigh, "sBasicColorHigh");
            _ds.Display(this.sNickColorHigh, "sNickColorHigh");
            _ds.Display(this.sNumberColorHigh, "sNumberColorHigh");
            _ds.Display(this.sGodBasicColorHigh, "sGodBasicColorHigh");
            _ds.Display(this.sGodNickColorHigh, "sGodNickColorHigh");
            _ds.Display(this.sGodNumberColorHigh, "sGodNumberColorHigh");
            _ds.Display(this.iPropViewId, "iPropViewId");
        }
    }
}
