/*
 * Holds the widest of the three prop records, nineteen image, resource, download and frame-rate
 * fields, and moves them through the Jce tagged stream with WriteTo and ReadFrom, plus a readable
 * dump from Display. All three methods go through the fields in the same order, tags 0 to 18, and
 * share only the backing fields. The numbering is separate from the other prop types: for example
 * sPropBigGiftPc is tag 8 and sPropBigGiftWeb tag 9 here, while PropsIdentityGod gives them 5 and
 * 4. WriteTo and ReadFrom must agree on each field's tag for a stream to read back into the right
 * properties.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// <para>道具标识</para>
    /// </summary>	
    public sealed class PropsIdentityV2 : JceStruct
    {
        /// <summary>
        /// Every string field starts as the empty string and every integer at 0, so a new instance
        /// writes empty text rather than nulls.
        /// </summary>
        private string _sPropsPic18 = "";
        private string _sPropsPic24 = "";
        private string _sPropsPicGif = "";
        private string _sPropsWeb = "";
        private string _sPropStreamerResource = "";
        /// <summary>
        /// The frame-rate integers have no range check; 0, the default, is written like any other
        /// value.
        /// </summary>
        private int _iStreamerFrameRate = 0;
        private string _sPropsPic108 = "";
        private string _sPcBannerResource = "";
        private string _sPropBigGiftPc = "";
        private string _sPropBigGiftWeb = "";
        private int _iWebBigGiftFrameRate = 0;
        /// <summary>
        /// Three separate download strings follow, tags 11 to 13, each written and read on its own
        /// with no link between them in this code.
        /// </summary>
        private string _sPropWebStaticDown = "";
        private string _sPropWebDynamicDown = "";
        private string _sPropPCDown = "";
        private string _sPropBigGiftWebHigh = "";
        private int _iWebBigGiftFrameRateHigh = 0;
        /// <summary>
        /// This string is tag 16 and sits apart from sPropStreamerResource, tag 4; the two are
        /// stored and sent independently.
        /// </summary>
        private string _sPropStreamerResourceZip = "";
        private string _sPropWebVapJson = "";
        /// <summary>
        /// iPropViewId is the last field and takes tag 18, whereas it is 7 in PropsIdentityGodV2
        /// and 6 in PropsIdentityGod.
        /// </summary>
        private int _iPropViewId = 0;

        /// <summary>
        /// An instance built here holds only the defaults until the setters or ReadFrom assign
        /// values.
        /// </summary>
        public PropsIdentityV2()
        {
        }


        /// <summary>
        /// Each property is a plain pass-through to its field with no validation, so any string,
        /// null included, is kept as given.
        /// </summary>
        public string sPropsPic18
        {
            get
            {
                return this._sPropsPic18;
            }
            set
            {
                this._sPropsPic18 = value;
            }
        }

        public string sPropsPic24
        {
            get
            {
                return this._sPropsPic24;
            }
            set
            {
                this._sPropsPic24 = value;
            }
        }

        public string sPropsPicGif
        {
            get
            {
                return this._sPropsPicGif;
            }
            set
            {
                this._sPropsPicGif = value;
            }
        }

        public string sPropsWeb
        {
            get
            {
                return this._sPropsWeb;
            }
            set
            {
                this._sPropsWeb = value;
            }
        }

        public string sPropStreamerResource
        {
            get
            {
                return this._sPropStreamerResource;
            }
            set
            {
                this._sPropStreamerResource = value;
            }
        }

        /// <summary>
        /// The streamer frame rate travels as tag 5, right after the streamer resource string at
        /// tag 4.
        /// </summary>
        public int iStreamerFrameRate
        {
            get
            {
                return this._iStreamerFrameRate;
            }
            set
            {
                this._iStreamerFrameRate = value;
            }
        }

        public string sPropsPic108
        {
            get
            {
                return this._sPropsPic108;
            }
            set
            {
                this._sPropsPic108 = value;
            }
        }

        public string sPcBannerResource
        {
            get
            {
                return this._sPcBannerResource;
            }
            set
            {
                this._sPcBannerResource = value;
            }
        }

        /// <summary>
        /// sPropBigGiftPc comes before sPropBigGiftWeb in this type, matching its tags 8 and 9,
        /// which is the reverse of their order in PropsIdentityGod.
        /// </summary>
        public string sPropBigGiftPc
        {
            get
            {
                return this._sPropBigGiftPc;
            }
            set
            {
                this._sPropBigGiftPc = value;
            }
        }

        public string sPropBigGiftWeb
        {
            get
            {
                return this._sPropBigGiftWeb;
            }
            set
            {
                this._sPropBigGiftWeb = value;
            }
        }

        public int iWebBigGiftFrameRate
        {
            get
            {
                return this._iWebBigGiftFrameRate;
            }
            set
            {
                this._iWebBigGiftFrameRate = value;
            }
        }

        public string sPropWebStaticDown
        {
            get
            {
                return this._sPropWebStaticDown;
            }
            set
            {
                this._sPropWebStaticDown = value;
            }
        }

        public string sPropWebDynamicDown
        {
            get
            {
                return this._sPropWebDynamicDown;
            }
            set
            {
                this._sPropWebDynamicDown = value;
            }
        }

        public string sPropPCDown
        {
            get
            {
                return this._sPropPCDown;
            }
            set
            {
                this._sPropPCDown = value;
            }
        }

        public string sPropBigGiftWebHigh
        {
            get
            {
                return this._sPropBigGiftWebHigh;
            }
            set
            {
                this._sPropBigGiftWebHigh = value;
            }
        }

        public int iWebBigGiftFrameRateHigh
        {
            get
            {
                return this._iWebBigGiftFrameRateHigh;
            }
            set
            {
                this._iWebBigGiftFrameRateHigh = value;
            }
        }

        /// <summary>
        /// This property is a plain pass-through; nothing here relates its value to
        /// sPropStreamerResource.
        /// </summary>
        public string sPropStreamerResourceZip
        {
            get
            {
                return this._sPropStreamerResourceZip;
            }
            set
            {
                this._sPropStreamerResourceZip = value;
            }
        }

        public string sPropWebVapJson
        {
            get
            {
                return this._sPropWebVapJson;
            }
            set
            {
                this._sPropWebVapJson = value;
            }
        }

        /// <summary>
        /// Last property in the type, tied to tag 18 in both stream methods.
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
        /// 写入到流中
        /// </summary>	
        public override void WriteTo(JceOutputStream _os)
        {
            // Writes go from tag 0 up to tag 18 in ascending order, with the tag as the second
            // argument. A tag must never be reused for a different field, since the reader matches
            // values by tag.
            _os.Write(this.sPropsPic18, 0, true);
            _os.Write(this.sPropsPic24, 1, true);
            _os.Write(this.sPropsPicGif, 2, true);
            _os.Write(this.sPropsWeb, 3, true);
            _os.Write(this.sPropStreamerResource, 4, true);
            // Integer writes take no third argument, while every string write here passes true.
            _os.Write(this.iStreamerFrameRate, 5);
            _os.Write(this.sPropsPic108, 6, true);
            _os.Write(this.sPcBannerResource, 7, true);
            // Tags 8 and 9 follow declaration order here, Pc before Web, so changing this pair's
            // tags would move their values on any reader using the current numbering.
            _os.Write(this.sPropBigGiftPc, 8, true);
            _os.Write(this.sPropBigGiftWeb, 9, true);
            _os.Write(this.iWebBigGiftFrameRate, 10);
            _os.Write(this.sPropWebStaticDown, 11, true);
            _os.Write(this.sPropWebDynamicDown, 12, true);
            _os.Write(this.sPropPCDown, 13, true);
            _os.Write(this.sPropBigGiftWebHigh, 14, true);
            _os.Write(this.iWebBigGiftFrameRateHigh, 15);
            _os.Write(this.sPropStreamerResourceZip, 16, true);
            _os.Write(this.sPropWebVapJson, 17, true);
            // Tag 18 is the highest in use; a new field needs tag 19 or above, added here and in
            // ReadFrom.
            _os.Write(this.iPropViewId, 18);
        }

        /// <summary>
        /// 读取从流中
        /// </summary>	
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read is handed the property's current value and its tag, and its result
            // overwrites that property. Reading into a reused instance therefore refreshes it in
            // place, and false marks every tag as optional.
            this.sPropsPic18 = _is.Read(this.sPropsPic18, 0, false);
            this.sPropsPic24 = _is.Read(this.sPropsPic24, 1, false);
            this.sPropsPicGif = _is.Read(this.sPropsPicGif, 2, false);
            this.sPropsWeb = _is.Read(this.sPropsWeb, 3, false);
            this.sPropStreamerResource = _is.Read(this.sPropStreamerResource, 4, false);
            // Integer and string reads use the same call shape, with the field's type picking
            // which Read is used.
            this.iStreamerFrameRate = _is.Read(this.iStreamerFrameRate, 5, false);
            this.sPropsPic108 = _is.Read(this.sPropsPic108, 6, false);
            this.sPcBannerResource = _is.Read(this.sPcBannerResource, 7, false);
            // The read order and tags, 8 then 9, must match WriteTo exactly, or the Pc and Web
            // values change places after a round trip.
            this.sPropBigGiftPc = _is.Read(this.sPropBigGiftPc, 8, false);
            this.sPropBigGiftWeb = _is.Read(this.sPropBigGiftWeb, 9, false);
            this.iWebBigGiftFrameRate = _is.Read(this.iWebBigGiftFrameRate, 10, false);
            this.sPropWebStaticDown = _is.Read(this.sPropWebStaticDown, 11, false);
            this.sPropWebDynamicDown = _is.Read(this.sPropWebDynamicDown, 12, false);
            this.sPropPCDown = _is.Read(this.sPropPCDown, 13, false);
            this.sPropBigGiftWebHigh = _is.Read(this.sPropBigGiftWebHigh, 14, false);
            this.iWebBigGiftFrameRateHigh = _is.Read(this.iWebBigGiftFrameRateHigh, 15, false);
            this.sPropStreamerResourceZip = _is.Read(this.sPropStreamerResourceZip, 16, false);
            this.sPropWebVapJson = _is.Read(this.sPropWebVapJson, 17, false);
            // This final read closes the tag range at 18, mirroring the last write.
            this.iPropViewId = _is.Read(this.iPropViewId, 18, false);
        }


        /// <summary>
        /// 显示
        /// </summary>	
        public override void Display(StringBuilder _os, int _level)
        {
            // The builder and level go straight to JceDisplayer, which receives each field in tag
            // order along with a label.
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.sPropsPic18, "sPropsPic18");
            _jd.Display(this.sPropsPic24, "sPropsPic24");
            _jd.Display(this.sPropsPicGif, "sPropsPicGif");
            _jd.Display(this.sPropsWeb, "sPropsWeb");
            _jd.Display(this.sPropStreamerResource, "sPropStreamerResource");
            _jd.Display(this.iStreamerFrameRate, "iStreamerFrameRate");
            _jd.Display(this.sPropsPic108, "sPropsPic108");
            _jd.Display(this.sPcBannerResource, "sPcBannerResource");
            // Labels are literal strings, so renaming a property does not change the name printed
            // here.
            _jd.Display(this.sPropBigGiftPc, "sPropBigGiftPc");
            _jd.Display(this.sPropBigGiftWeb, "sPropBigGiftWeb");
            _jd.Display(this.iWebBigGiftFrameRate, "iWebBigGiftFrameRate");
            _jd.Display(this.sPropWebStaticDown, "sPropWebStaticDown");
            _jd.Display(this.sPropWebDynamicDown, "sPropWebDynamicDown");
            _jd.Display(this.sPropPCDown, "sPropPCDown");
            _jd.Display(this.sPropBigGiftWebHigh, "sPropBigGiftWebHigh");
            _jd.Display(this.iWebBigGiftFrameRateHigh, "iWebBigGiftFrameRateHigh");
            _jd.Display(this.sPropStreamerResourceZip, "sPropStreamerResourceZip");
            _jd.Display(this.sPropWebVapJson, "sPropWebVapJson");
            // The last line printed is iPropViewId, matching its place as tag 18 in both stream
            // methods.
            _jd.Display(this.iPropViewId, "iPropViewId");
        }


    }

}
