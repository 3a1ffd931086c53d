/*
 * Holds one record of prop resource strings and integer settings, and converts it to and from the
 * Jce library's tagged binary stream, with a readable text dump as well. WriteTo puts each field
 * under a fixed numeric tag, ReadFrom pulls the same tags back into the same properties, and
 * Display prints them by name; the three methods share only the ten backing fields. A field's tag
 * must be the same in WriteTo and ReadFrom, or a stream written by one side puts values into the
 * wrong properties on the other. Tags here run from 1 to 10, and tag 0 is not used.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// <para>道具标识神器,道具相关资源</para>
    /// </summary>	
    public sealed class PropsIdentityGod : JceStruct
    {
        /// <summary>
        /// Integers start at 0 and strings at the empty string, so a newly built instance writes
        /// empty strings rather than nulls until a caller assigns values.
        /// </summary>
        private int _iPropsIdType = 0;
        private string _sPropH5Resource = "";
        private string _sPcBannerResource = "";
        private string _sPropBigGiftWeb = "";
        private string _sPropBigGiftPc = "";
        private int _iPropViewId = 0;
        private int _iWebBigGiftFrameRate = 0;
        private string _sPropH5ResourceAttr = "";
        private string _sPropBigGiftWebHigh = "";
        private int _iWebBigGiftFrameRateHigh = 0;

        /// <summary>
        /// An instance built here starts with only the field defaults and gets its values either
        /// through the setters or from ReadFrom.
        /// </summary>
        public PropsIdentityGod()
        {
        }


        /// <summary>
        /// Every property is a plain pass-through with no checks, so null strings and negative
        /// numbers are stored as given and only meet the stream code in WriteTo.
        /// </summary>
        public int iPropsIdType
        {
            get
            {
                return this._iPropsIdType;
            }
            set
            {
                this._iPropsIdType = value;
            }
        }

        public string sPropH5Resource
        {
            get
            {
                return this._sPropH5Resource;
            }
            set
            {
                this._sPropH5Resource = value;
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
        /// No range is enforced on the frame-rate values, so the default 0 is written out like any
        /// other number.
        /// </summary>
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

        public string sPropH5ResourceAttr
        {
            get
            {
                return this._sPropH5ResourceAttr;
            }
            set
            {
                this._sPropH5ResourceAttr = value;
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
        /// 写入到流中
        /// </summary>	
        public override void WriteTo(JceOutputStream _os)
        {
            // Writes go in ascending tag order, 1 through 10, and the second argument is the wire
            // tag. A tag number must never be given to a different field, because the reader
            // matches values by tag and not by position.
            _os.Write(this.iPropsIdType, 1);
            // String fields pass an extra true argument that the integer fields do not; a new
            // string field should be written the same way as these.
            _os.Write(this.sPropH5Resource, 2, true);
            _os.Write(this.sPcBannerResource, 3, true);
            _os.Write(this.sPropBigGiftWeb, 4, true);
            _os.Write(this.sPropBigGiftPc, 5, true);
            _os.Write(this.iPropViewId, 6);
            _os.Write(this.iWebBigGiftFrameRate, 7);
            _os.Write(this.sPropH5ResourceAttr, 8, true);
            _os.Write(this.sPropBigGiftWebHigh, 9, true);
            _os.Write(this.iWebBigGiftFrameRateHigh, 10);
        }

        /// <summary>
        /// 读取从流中
        /// </summary>	
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the field's current value and its tag, and the result is assigned
            // back to the property. Reading into a reused instance therefore overwrites its fields
            // in place, and the false argument marks every tag here as optional.
            this.iPropsIdType = _is.Read(this.iPropsIdType, 1, false);
            this.sPropH5Resource = _is.Read(this.sPropH5Resource, 2, false);
            this.sPcBannerResource = _is.Read(this.sPcBannerResource, 3, false);
            this.sPropBigGiftWeb = _is.Read(this.sPropBigGiftWeb, 4, false);
            this.sPropBigGiftPc = _is.Read(this.sPropBigGiftPc, 5, false);
            this.iPropViewId = _is.Read(this.iPropViewId, 6, false);
            this.iWebBigGiftFrameRate = _is.Read(this.iWebBigGiftFrameRate, 7, false);
            this.sPropH5ResourceAttr = _is.Read(this.sPropH5ResourceAttr, 8, false);
            this.sPropBigGiftWebHigh = _is.Read(this.sPropBigGiftWebHigh, 9, false);
            // Tag 10 is the highest in use; a new field needs a tag above 10, added to both this
            // method and WriteTo.
            this.iWebBigGiftFrameRateHigh = _is.Read(this.iWebBigGiftFrameRateHigh, 10, false);
        }


        /// <summary>
        /// 显示
        /// </summary>	
        public override void Display(StringBuilder _os, int _level)
        {
            // The builder and level go straight to JceDisplayer. Fields are printed in tag order,
            // and each label is a literal string, so renaming a property leaves its old label here
            // until this line is edited by hand.
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iPropsIdType, "iPropsIdType");
            _jd.Display(this.sPropH5Resource, "sPropH5Resource");
            _jd.Display(this.sPcBannerResource, "sPcBannerResource");
            _jd.Display(this.sPropBigGiftWeb, "sPropBigGiftWeb");
            _jd.Display(this.sPropBigGiftPc, "sPropBigGiftPc");
            _jd.Display(this.iPropViewId, "iPropViewId");
            _jd.Display(this.iWebBigGiftFrameRate, "iWebBigGiftFrameRate");
            _jd.Display(this.sPropH5ResourceAttr, "sPropH5ResourceAttr");
            _jd.Display(this.sPropBigGiftWebHigh, "sPropBigGiftWebHigh");
            _jd.Display(this.iWebBigGiftFrameRateHigh, "iWebBigGiftFrameRateHigh");
        }


    }

}
