/*
 * Describes one interactive component entry, per its summary, as seventeen Jce fields with tags 0
 * to 16. The fields are a weight, a name, icon and page urls, three flags, ids, screen ratio
 * strings, a recommendation string, applet markers and a group number. WriteTo, ReadFrom and
 * Display each handle the fields in tag order. Every string starts empty and the ints and long
 * start at zero. The three flags bNew, bPreset and bHot start true, so a freshly built instance
 * reports all three as set until a setter or ReadFrom changes them.
 */
#pragma warning disable CS0108
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS0419
#pragma warning disable CS1571
#pragma warning disable CS1587

namespace ZENTERIX
{
    /// <summary>
    ///对象定义
    ///interactiveComInfo interact com info
    /// </summary>
    /// 
    [global::System.Serializable]
    public sealed partial class interactiveComInfoStatic : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Weight under tag 0. This struct only stores and moves the value; it does not order
        /// anything by it.
        /// </summary>
        public int iWeight
        {
            get
            {
                return _iWeight;
            }
            set
            {
                _iWeight = value;
            }
        }
        private int _iWeight;
        public string sComName
        {
            get
            {
                return _sComName;
            }
            set
            {
                _sComName = value;
            }
        }
        private string _sComName = "";
        public string sIconUrl1
        {
            get
            {
                return _sIconUrl1;
            }
            set
            {
                _sIconUrl1 = value;
            }
        }
        private string _sIconUrl1 = "";
        /// <summary>
        /// The property name and the display label are both sIcomUrl2. Renaming the property leaves
        /// the wire format unchanged, because that depends only on tag 3, next to sIconUrl1 at tag
        /// 2.
        /// </summary>
        public string sIcomUrl2
        {
            get
            {
                return _sIcomUrl2;
            }
            set
            {
                _sIcomUrl2 = value;
            }
        }
        private string _sIcomUrl2 = "";
        public bool bNew
        {
            get
            {
                return _bNew;
            }
            set
            {
                _bNew = value;
            }
        }
        /// <summary>
        /// Defaults to true, as do bPreset and bHot. A ReadFrom on a fresh instance therefore
        /// passes true as the present value for tags 4, 5 and 6.
        /// </summary>
        private bool _bNew = true;
        public bool bPreset
        {
            get
            {
                return _bPreset;
            }
            set
            {
                _bPreset = value;
            }
        }
        private bool _bPreset = true;
        public bool bHot
        {
            get
            {
                return _bHot;
            }
            set
            {
                _bHot = value;
            }
        }
        private bool _bHot = true;
        /// <summary>
        /// sVUrl and sHUrl sit at tags 7 and 8. The matching ratio strings, sVerticalScreenRatio
        /// and sHorizontalScreenRatio, use tags 10 and 11.
        /// </summary>
        public string sVUrl
        {
            get
            {
                return _sVUrl;
            }
            set
            {
                _sVUrl = value;
            }
        }
        private string _sVUrl = "";
        public string sHUrl
        {
            get
            {
                return _sHUrl;
            }
            set
            {
                _sHUrl = value;
            }
        }
        private string _sHUrl = "";
        /// <summary>
        /// Component id at tag 9, between the page urls and the ratio strings. It is a plain int
        /// whose only default is zero.
        /// </summary>
        public int iComID
        {
            get
            {
                return _iComID;
            }
            set
            {
                _iComID = value;
            }
        }
        private int _iComID;
        /// <summary>
        /// Ratios are kept as strings and nothing here parses them, so their format is whatever the
        /// sender supplies.
        /// </summary>
        public string sVerticalScreenRatio
        {
            get
            {
                return _sVerticalScreenRatio;
            }
            set
            {
                _sVerticalScreenRatio = value;
            }
        }
        private string _sVerticalScreenRatio = "";
        public string sHorizontalScreenRatio
        {
            get
            {
                return _sHorizontalScreenRatio;
            }
            set
            {
                _sHorizontalScreenRatio = value;
            }
        }
        private string _sHorizontalScreenRatio = "";
        /// <summary>
        /// Recommendation text at tag 12, empty by default.
        /// </summary>
        public string sRecommendLead
        {
            get
            {
                return _sRecommendLead;
            }
            set
            {
                _sRecommendLead = value;
            }
        }
        private string _sRecommendLead = "";
        /// <summary>
        /// iIsApplets is an int, not a bool, at tag 13. The applet id follows twice, as a long at
        /// tag 14 and as a string at tag 15, and each is stored separately from the other.
        /// </summary>
        public int iIsApplets
        {
            get
            {
                return _iIsApplets;
            }
            set
            {
                _iIsApplets = value;
            }
        }
        private int _iIsApplets;
        public long lAppletsId
        {
            get
            {
                return _lAppletsId;
            }
            set
            {
                _lAppletsId = value;
            }
        }
        private long _lAppletsId;
        public string sAppletsId
        {
            get
            {
                return _sAppletsId;
            }
            set
            {
                _sAppletsId = value;
            }
        }
        private string _sAppletsId = "";
        /// <summary>
        /// Group number at tag 16, the last tag in this struct.
        /// </summary>
        public int iComGroup
        {
            get
            {
                return _iComGroup;
            }
            set
            {
                _iComGroup = value;
            }
        }
        private int _iComGroup;
        /// <summary>
        /// Tags run 0 to 16 in declaration order. The nine string writes carry an extra true
        /// argument, while the ints, bools and long do not.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iWeight, 0);
            _os.Write(this.sComName, 1, true);
            _os.Write(this.sIconUrl1, 2, true);
            _os.Write(this.sIcomUrl2, 3, true);
            _os.Write(this.bNew, 4);
            _os.Write(this.bPreset, 5);
            _os.Write(this.bHot, 6);
            _os.Write(this.sVUrl, 7, true);
            _os.Write(this.sHUrl, 8, true);
            _os.Write(this.iComID, 9);
            _os.Write(this.sVerticalScreenRatio, 10, true);
            _os.Write(this.sHorizontalScreenRatio, 11, true);
            _os.Write(this.sRecommendLead, 12, true);
            _os.Write(this.iIsApplets, 13);
            _os.Write(this.lAppletsId, 14);
            _os.Write(this.sAppletsId, 15, true);
            _os.Write(this.iComGroup, 16);
        }

        /// <summary>
        /// Each field is read with false for required and its present value passed in. On a fresh
        /// instance, the true defaults are what go into the reads at tags 4 to 6.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.iWeight = _is.Read(this.iWeight, 0, false);
            this.sComName = _is.Read(this.sComName, 1, false);
            this.sIconUrl1 = _is.Read(this.sIconUrl1, 2, false);
            this.sIcomUrl2 = _is.Read(this.sIcomUrl2, 3, false);
            this.bNew = _is.Read(this.bNew, 4, false);
            this.bPreset = _is.Read(this.bPreset, 5, false);
            this.bHot = _is.Read(this.bHot, 6, false);
            this.sVUrl = _is.Read(this.sVUrl, 7, false);
            this.sHUrl = _is.Read(this.sHUrl, 8, false);
            this.iComID = _is.Read(this.iComID, 9, false);
            this.sVerticalScreenRatio = _is.Read(this.sVerticalScreenRatio, 10, false);
            this.sHorizontalScreenRatio = _is.Read(this.sHorizontalScreenRatio, 11, false);
            this.sRecommendLead = _is.Read(this.sRecommendLead, 12, false);
            this.iIsApplets = _is.Read(this.iIsApplets, 13, false);
            this.lAppletsId = _is.Read(this.lAppletsId, 14, false);
            this.sAppletsId = _is.Read(this.sAppletsId, 15, false);
            this.iComGroup = _is.Read(this.iComGroup, 16, false);
        }
        
        /// <summary>
        /// Prints all seventeen fields, each labelled with its property name.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            var _disp = new global::Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(iWeight, "iWeight");
            _disp.Display(sComName, "sComName");
            _disp.Display(sIconUrl1, "sIconUrl1");
            _disp.Display(sIcomUrl2, "sIcomUrl2");
            _disp.Display(bNew, "bNew");
            _disp.Display(bPreset, "bPreset");
            _disp.Display(bHot, "bHot");
            _disp.Display(sVUrl, "sVUrl");
            _disp.Display(sHUrl, "sHUrl");
            _disp.Display(iComID, "iComID");
            _disp.Display(sVerticalScreenRatio, "sVerticalScreenRatio");
            _disp.Display(sHorizontalScreenRatio, "sHorizontalScreenRatio");
            _disp.Display(sRecommendLead, "sRecommendLead");
            _disp.Display(iIsApplets, "iIsApplets");
            _disp.Display(lAppletsId, "lAppletsId");
            _disp.Display(sAppletsId, "sAppletsId");
            _disp.Display(iComGroup, "iComGroup");
        }
    }
}
