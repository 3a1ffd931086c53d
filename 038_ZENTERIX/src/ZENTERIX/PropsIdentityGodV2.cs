/*
 * Carries a smaller set of prop resource strings and integer settings and moves them through the
 * Jce tagged stream, with WriteTo, ReadFrom and Display each going through the eight backing
 * fields in the same order. Tags run from 0 to 7 and are numbered independently of
 * PropsIdentityGod: sPcBannerResource is tag 0 here but tag 3 there, so bytes written by one of
 * these types do not map field for field onto the other. WriteTo and ReadFrom must keep the same
 * tag for each field, or values do not survive a round trip.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// <para>道具标识,新资源下载接口</para>
    /// </summary>	
    public sealed class PropsIdentityGodV2 : JceStruct
    {
        /// <summary>
        /// As in the other prop types, strings start empty and integers start at 0, so an unset
        /// instance still writes an empty string for every text field.
        /// </summary>
        private string _sPcBannerResource = "";
        private string _sPropBigGiftWeb = "";
        private string _sPropBigGiftPc = "";
        private int _iWebBigGiftFrameRate = 0;
        private string _sPropBigGiftWebHigh = "";
        private int _iWebBigGiftFrameRateHigh = 0;
        /// <summary>
        /// This string is stored and written as it is; nothing in this type parses or checks its
        /// contents.
        /// </summary>
        private string _sPropWebVapJson = "";
        private int _iPropViewId = 0;

        /// <summary>
        /// An instance built here holds only the defaults until the setters or ReadFrom fill it.
        /// </summary>
        public PropsIdentityGodV2()
        {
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
        /// This property and its neighbours do no validation, and a null assigned here reaches
        /// WriteTo unchanged.
        /// </summary>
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
        /// iPropViewId is tag 7 in this type but tag 6 in PropsIdentityGod, so the two types never
        /// share a numbering.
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
            // Tags are written from 0 to 7 in ascending order; each second argument is the wire
            // tag the reader looks up, and string writes carry the extra true argument.
            _os.Write(this.sPcBannerResource, 0, true);
            _os.Write(this.sPropBigGiftWeb, 1, true);
            _os.Write(this.sPropBigGiftPc, 2, true);
            _os.Write(this.iWebBigGiftFrameRate, 3);
            _os.Write(this.sPropBigGiftWebHigh, 4, true);
            _os.Write(this.iWebBigGiftFrameRateHigh, 5);
            // Tag 6 carries sPropWebVapJson; this string tag is not present in PropsIdentityGod.
            _os.Write(this.sPropWebVapJson, 6, true);
            _os.Write(this.iPropViewId, 7);
        }

        /// <summary>
        /// 读取从流中
        /// </summary>	
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read takes the property's current value and its tag, and its result replaces
            // that value, with false marking the tag as optional.
            this.sPcBannerResource = _is.Read(this.sPcBannerResource, 0, false);
            this.sPropBigGiftWeb = _is.Read(this.sPropBigGiftWeb, 1, false);
            this.sPropBigGiftPc = _is.Read(this.sPropBigGiftPc, 2, false);
            this.iWebBigGiftFrameRate = _is.Read(this.iWebBigGiftFrameRate, 3, false);
            this.sPropBigGiftWebHigh = _is.Read(this.sPropBigGiftWebHigh, 4, false);
            this.iWebBigGiftFrameRateHigh = _is.Read(this.iWebBigGiftFrameRateHigh, 5, false);
            this.sPropWebVapJson = _is.Read(this.sPropWebVapJson, 6, false);
            // Tag 7 is the highest in use; a new field needs tag 8 or above in both this method
            // and WriteTo.
            this.iPropViewId = _is.Read(this.iPropViewId, 7, false);
        }


        /// <summary>
        /// 显示
        /// </summary>	
        public override void Display(StringBuilder _os, int _level)
        {
            // Display prints the fields in tag order under labels written as literal strings, so a
            // renamed property keeps its old label until this method is edited.
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.sPcBannerResource, "sPcBannerResource");
            _jd.Display(this.sPropBigGiftWeb, "sPropBigGiftWeb");
            _jd.Display(this.sPropBigGiftPc, "sPropBigGiftPc");
            _jd.Display(this.iWebBigGiftFrameRate, "iWebBigGiftFrameRate");
            _jd.Display(this.sPropBigGiftWebHigh, "sPropBigGiftWebHigh");
            _jd.Display(this.iWebBigGiftFrameRateHigh, "iWebBigGiftFrameRateHigh");
            _jd.Display(this.sPropWebVapJson, "sPropWebVapJson");
            _jd.Display(this.iPropViewId, "iPropViewId");
        }


    }

}
