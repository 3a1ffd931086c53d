/*
 * Declares six records that extend JceStruct and move between objects and the Jce tagged binary
 * format. Each one pairs private fields or auto-properties with WriteTo, which writes every member
 * under a numeric tag, and ReadFrom, which reads the same tags back into the same members. Display
 * prints the members, labelled by name, into a StringBuilder. The structs nest: PropsPidInfo
 * carries lists of PropsPcWebExtDynamicInfo, which this file defines, and PropsItem embeds lists
 * and structs defined elsewhere. A peer decodes a field by its tag number, so the tag a member
 * uses in WriteTo and ReadFrom must stay the same across both methods and both ends.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The largest record here, with fifty-one serialized members under tags 1 to 52. Members are
    /// numbers, strings, lists of numbers, strings or nested structs, and three single nested
    /// structs.
    /// </summary>
    public sealed class PropsItem : JceStruct
    {
        /// <summary>
        /// The string fields start as the empty string rather than null, so the getters and WriteTo
        /// see a non-null string on an instance that has not yet been read or assigned.
        /// </summary>
        private string _sPropsName = "";
        private string _sPropsToolTip = "";
        private string _sPropsCommBannerResource = "";
        private string _sPropsOwnBannerResource = "";
        private string _sAndroidLogo = "";
        private string _sIpadLogo = "";
        private string _sIphoneLogo = "";
        private string _sPropsCommBannerResourceEx = "";
        private string _sPropsOwnBannerResourceEx = "";
        /// <summary>
        /// These int fields take the C# default of 0. Because ReadFrom falls back to the current
        /// value, a fresh instance keeps 0 for any tag the stream lacks.
        /// </summary>
        private int _iPropsId;
        private int _iPropsYb;
        private int _iPropsGreenBean;
        private int _iPropsWhiteBean;
        private int _iPropsGoldenBean;
        private int _iPropsRed;
        private int _iPropsPopular;
        /// <summary>
        /// These two fields start at -1 instead of 0. On a new instance, if tag 9 or tag 10 is
        /// missing from the stream, ReadFrom leaves -1 in place, so a reader can tell "not sent"
        /// apart from an explicit 0.
        /// </summary>
        private int _iPropsExpendNum = -1;
        private int _iPropsFansValue = -1;
        private int _iPropsMaxNum;
        private int _iPropsBatterFlag;
        private int _iPropsWeights;
        private int _iPropsLevel;
        private int _iPropsGrade;
        private int _iPropsGroupNum;
        private int _iPropsShowFlag;
        private int _iTemplateType;
        private int _iShelfStatus;
        /// <summary>
        /// These three members are short rather than int. WriteTo passes them as short and ReadFrom
        /// reads them with Read&lt;short&gt;, so changing the C# type means changing both calls.
        /// </summary>
        private short _iFaceUSwitch;
        private short _iDisplayCd;
        private short _iCount;
        private int _iVbCount;
        private int _iPropsType;
        private int _iPropsTypeLevel;
        private int _iPropsPermission;
        private int _iTabId;
        private int _iPropsUseType;
        private int _iPropsUpgradeType;

        public int iPropsId 
        { 
            get { return _iPropsId; } 
            set { _iPropsId = value; }   
        }
        public string sPropsName 
        { 
            get { return _sPropsName; } 
            set { _sPropsName = value; }   
        }
        public int iPropsYb 
        { 
            get { return _iPropsYb; } 
            set { _iPropsYb = value; }   
        }
        public int iPropsGreenBean 
        { 
            get { return _iPropsGreenBean; } 
            set { _iPropsGreenBean = value; }   
        }
        public int iPropsWhiteBean 
        { 
            get { return _iPropsWhiteBean; } 
            set { _iPropsWhiteBean = value; }   
        }
        public int iPropsGoldenBean 
        { 
            get { return _iPropsGoldenBean; } 
            set { _iPropsGoldenBean = value; }   
        }
        public int iPropsRed 
        { 
            get { return _iPropsRed; } 
            set { _iPropsRed = value; }   
        }
        public int iPropsPopular 
        { 
            get { return _iPropsPopular; } 
            set { _iPropsPopular = value; }   
        }
        public int iPropsExpendNum 
        { 
            get { return _iPropsExpendNum; } 
            set { _iPropsExpendNum = value; }   
        }
        public int iPropsFansValue 
        { 
            get { return _iPropsFansValue; } 
            set { _iPropsFansValue = value; }   
        }
        /// <summary>
        /// The list and struct auto-properties have no initializer and start as null, unlike the
        /// string fields. They hold a value only after assignment or after ReadFrom finds their
        /// tag.
        /// </summary>
        public List<int> vPropsNum { get; set; }
        public int iPropsMaxNum 
        { 
            get { return _iPropsMaxNum; } 
            set { _iPropsMaxNum = value; }   
        }
        public int iPropsBatterFlag 
        { 
            get { return _iPropsBatterFlag; } 
            set { _iPropsBatterFlag = value; }   
        }
        public List<int> vPropsChannel { get; set; }
        public string sPropsToolTip 
        { 
            get { return _sPropsToolTip; } 
            set { _sPropsToolTip = value; }   
        }
        public List<PropsIdentity> vPropsIdentity { get; set; }
        public int iPropsWeights 
        { 
            get { return _iPropsWeights; } 
            set { _iPropsWeights = value; }   
        }
        public int iPropsLevel 
        { 
            get { return _iPropsLevel; } 
            set { _iPropsLevel = value; }   
        }
        /// <summary>
        /// Single nested structs are serialized under one tag and carry their own internal tags.
        /// tDisplayInfo uses tag 19 and tSpecialInfo uses tag 20.
        /// </summary>
        public DisplayInfo tDisplayInfo { get; set; }
        public SpecialInfo tSpecialInfo { get; set; }
        public int iPropsGrade 
        { 
            get { return _iPropsGrade; } 
            set { _iPropsGrade = value; }   
        }
        public int iPropsGroupNum 
        { 
            get { return _iPropsGroupNum; } 
            set { _iPropsGroupNum = value; }   
        }
        public string sPropsCommBannerResource 
        { 
            get { return _sPropsCommBannerResource; } 
            set { _sPropsCommBannerResource = value; }   
        }
        public string sPropsOwnBannerResource 
        { 
            get { return _sPropsOwnBannerResource; } 
            set { _sPropsOwnBannerResource = value; }   
        }
        public int iPropsShowFlag 
        { 
            get { return _iPropsShowFlag; } 
            set { _iPropsShowFlag = value; }   
        }
        public int iTemplateType 
        { 
            get { return _iTemplateType; } 
            set { _iTemplateType = value; }   
        }
        public int iShelfStatus 
        { 
            get { return _iShelfStatus; } 
            set { _iShelfStatus = value; }   
        }
        public string sAndroidLogo 
        { 
            get { return _sAndroidLogo; } 
            set { _sAndroidLogo = value; }   
        }
        public string sIpadLogo 
        { 
            get { return _sIpadLogo; } 
            set { _sIpadLogo = value; }   
        }
        public string sIphoneLogo 
        { 
            get { return _sIphoneLogo; } 
            set { _sIphoneLogo = value; }   
        }
        public string sPropsCommBannerResourceEx 
        { 
            get { return _sPropsCommBannerResourceEx; } 
            set { _sPropsCommBannerResourceEx = value; }   
        }
        public string sPropsOwnBannerResourceEx 
        { 
            get { return _sPropsOwnBannerResourceEx; } 
            set { _sPropsOwnBannerResourceEx = value; }   
        }
        public List<long> vPresenterUid { get; set; }
        public List<PropView> vPropView { get; set; }
        public short iFaceUSwitch 
        { 
            get { return _iFaceUSwitch; } 
            set { _iFaceUSwitch = value; }   
        }
        public short iDisplayCd 
        { 
            get { return _iDisplayCd; } 
            set { _iDisplayCd = value; }   
        }
        public short iCount 
        { 
            get { return _iCount; } 
            set { _iCount = value; }   
        }
        public int iVbCount 
        { 
            get { return _iVbCount; } 
            set { _iVbCount = value; }   
        }
        public List<string> vWebPropsNum { get; set; }
        public int iPropsType 
        { 
            get { return _iPropsType; } 
            set { _iPropsType = value; }   
        }
        public int iPropsTypeLevel 
        { 
            get { return _iPropsTypeLevel; } 
            set { _iPropsTypeLevel = value; }   
        }
        public List<PropsIdentityGod> vPropsIdentityGod { get; set; }
        public EffectInfo tEffectInfo { get; set; }
        public int iPropsPermission 
        { 
            get { return _iPropsPermission; } 
            set { _iPropsPermission = value; }   
        }
        public int iTabId 
        { 
            get { return _iTabId; } 
            set { _iTabId = value; }   
        }
        public List<long> vExPresenterUid { get; set; }
        public List<long> vPropsPersonUid { get; set; }
        public int iPropsUseType 
        { 
            get { return _iPropsUseType; } 
            set { _iPropsUseType = value; }   
        }
        public int iPropsUpgradeType 
        { 
            get { return _iPropsUpgradeType; } 
            set { _iPropsUpgradeType = value; }   
        }
        public List<string> vInnerWebPropsNum { get; set; }

        /// <summary>
        /// Writes the members in ascending tag order, from 1 to 52. Strings go through the overload
        /// that takes an extra true argument, while numbers, lists and nested structs use the
        /// two-argument form. Every tag here has a matching read in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iPropsId, 1);
            // sPropsName is tag 2 here. PropsNameRsp and PropsPidInfo also carry a sPropsName,
            // under tag 1 in each, because tags are numbered separately within each struct.
            _os.Write(this.sPropsName, 2, true);
            _os.Write(this.iPropsYb, 3);
            _os.Write(this.iPropsGreenBean, 4);
            _os.Write(this.iPropsWhiteBean, 5);
            _os.Write(this.iPropsGoldenBean, 6);
            _os.Write(this.iPropsRed, 7);
            _os.Write(this.iPropsPopular, 8);
            _os.Write(this.iPropsExpendNum, 9);
            _os.Write(this.iPropsFansValue, 10);
            // A list member is written under a single tag, and its elements go under that same
            // tag. vPropsNum is the int list at tag 11.
            _os.Write(this.vPropsNum, 11);
            _os.Write(this.iPropsMaxNum, 12);
            _os.Write(this.iPropsBatterFlag, 13);
            _os.Write(this.vPropsChannel, 14);
            _os.Write(this.sPropsToolTip, 15, true);
            _os.Write(this.vPropsIdentity, 16);
            _os.Write(this.iPropsWeights, 17);
            _os.Write(this.iPropsLevel, 18);
            _os.Write(this.tDisplayInfo, 19);
            _os.Write(this.tSpecialInfo, 20);
            _os.Write(this.iPropsGrade, 21);
            _os.Write(this.iPropsGroupNum, 22);
            _os.Write(this.sPropsCommBannerResource, 23, true);
            _os.Write(this.sPropsOwnBannerResource, 24, true);
            _os.Write(this.iPropsShowFlag, 25);
            _os.Write(this.iTemplateType, 26);
            _os.Write(this.iShelfStatus, 27);
            _os.Write(this.sAndroidLogo, 28, true);
            _os.Write(this.sIpadLogo, 29, true);
            _os.Write(this.sIphoneLogo, 30, true);
            _os.Write(this.sPropsCommBannerResourceEx, 31, true);
            _os.Write(this.sPropsOwnBannerResourceEx, 32, true);
            _os.Write(this.vPresenterUid, 33);
            _os.Write(this.vPropView, 34);
            // These three shorts use tags 35 to 37. Their tags sit in sequence with the ints
            // around them, so width and tag numbering are independent of each other.
            _os.Write(this.iFaceUSwitch, 35);
            _os.Write(this.iDisplayCd, 36);
            _os.Write(this.iCount, 37);
            _os.Write(this.iVbCount, 38);
            _os.Write(this.vWebPropsNum, 39);
            _os.Write(this.iPropsType, 40);
            _os.Write(this.iPropsTypeLevel, 41);
            _os.Write(this.vPropsIdentityGod, 42);
            // The numbering jumps from 42 to 45, and tags 43 and 44 are not written or read by
            // this struct. A reader finds tEffectInfo by tag 45, not by its position in the call
            // sequence.
            _os.Write(this.tEffectInfo, 45);
            _os.Write(this.iPropsPermission, 46);
            _os.Write(this.iTabId, 47);
            _os.Write(this.vExPresenterUid, 48);
            _os.Write(this.vPropsPersonUid, 49);
            _os.Write(this.iPropsUseType, 50);
            _os.Write(this.iPropsUpgradeType, 51);
            _os.Write(this.vInnerWebPropsNum, 52);
        }

        /// <summary>
        /// Every call passes the member's current value as the default and false as the required
        /// flag. A tag absent from the stream therefore leaves that member unchanged instead of
        /// failing. Reads go in the same ascending tag order as WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iPropsId = _is.Read<int>(iPropsId, 1, false);
            this.sPropsName = _is.Read<string>(sPropsName, 2, false);
            this.iPropsYb = _is.Read<int>(iPropsYb, 3, false);
            this.iPropsGreenBean = _is.Read<int>(iPropsGreenBean, 4, false);
            this.iPropsWhiteBean = _is.Read<int>(iPropsWhiteBean, 5, false);
            this.iPropsGoldenBean = _is.Read<int>(iPropsGoldenBean, 6, false);
            this.iPropsRed = _is.Read<int>(iPropsRed, 7, false);
            this.iPropsPopular = _is.Read<int>(iPropsPopular, 8, false);
            // Example: a stream carrying tags 1 to 8 and 10 but not 9, read into a new PropsItem,
            // leaves iPropsExpendNum at its initial -1, while iPropsFansValue takes the value sent
            // under tag 10.
            this.iPropsExpendNum = _is.Read<int>(iPropsExpendNum, 9, false);
            this.iPropsFansValue = _is.Read<int>(iPropsFansValue, 10, false);
            // For list and struct members, the current value (null on a fresh instance) is the
            // fallback. The result stays null when the tag is absent.
            this.vPropsNum = (List<int>)_is.Read<List<int>>(vPropsNum, 11, false);
            this.iPropsMaxNum = _is.Read<int>(iPropsMaxNum, 12, false);
            this.iPropsBatterFlag = _is.Read<int>(iPropsBatterFlag, 13, false);
            this.vPropsChannel = (List<int>)_is.Read<List<int>>(vPropsChannel, 14, false);
            this.sPropsToolTip = _is.Read<string>(sPropsToolTip, 15, false);
            this.vPropsIdentity = (List<PropsIdentity>)_is.Read<List<PropsIdentity>>(vPropsIdentity, 16, false);
            this.iPropsWeights = _is.Read<int>(iPropsWeights, 17, false);
            this.iPropsLevel = _is.Read<int>(iPropsLevel, 18, false);
            this.tDisplayInfo = (DisplayInfo)_is.Read<DisplayInfo>(tDisplayInfo, 19, false);
            this.tSpecialInfo = (SpecialInfo)_is.Read<SpecialInfo>(tSpecialInfo, 20, false);
            this.iPropsGrade = _is.Read<int>(iPropsGrade, 21, false);
            this.iPropsGroupNum = _is.Read<int>(iPropsGroupNum, 22, false);
            this.sPropsCommBannerResource = _is.Read<string>(sPropsCommBannerResource, 23, false);
            this.sPropsOwnBannerResource = _is.Read<string>(sPropsOwnBannerResource, 24, false);
            this.iPropsShowFlag = _is.Read<int>(iPropsShowFlag, 25, false);
            this.iTemplateType = _is.Read<int>(iTemplateType, 26, false);
            this.iShelfStatus = _is.Read<int>(iShelfStatus, 27, false);
            this.sAndroidLogo = _is.Read<string>(sAndroidLogo, 28, false);
            this.sIpadLogo = _is.Read<string>(sIpadLogo, 29, false);
            this.sIphoneLogo = _is.Read<string>(sIphoneLogo, 30, false);
            this.sPropsCommBannerResourceEx = _is.Read<string>(sPropsCommBannerResourceEx, 31, false);
            this.sPropsOwnBannerResourceEx = _is.Read<string>(sPropsOwnBannerResourceEx, 32, false);
            this.vPresenterUid = (List<long>)_is.Read<List<long>>(vPresenterUid, 33, false);
            this.vPropView = (List<PropView>)_is.Read<List<PropView>>(vPropView, 34, false);
            // The type argument short must match the width written by WriteTo for tags 35 to 37.
            // Reading them as int here would diverge from the C# field type.
            this.iFaceUSwitch = _is.Read<short>(iFaceUSwitch, 35, false);
            this.iDisplayCd = _is.Read<short>(iDisplayCd, 36, false);
            this.iCount = _is.Read<short>(iCount, 37, false);
            this.iVbCount = _is.Read<int>(iVbCount, 38, false);
            this.vWebPropsNum = (List<string>)_is.Read<List<string>>(vWebPropsNum, 39, false);
            this.iPropsType = _is.Read<int>(iPropsType, 40, false);
            this.iPropsTypeLevel = _is.Read<int>(iPropsTypeLevel, 41, false);
            this.vPropsIdentityGod = (List<PropsIdentityGod>)_is.Read<List<PropsIdentityGod>>(vPropsIdentityGod, 42, false);
            // This read uses tag 45, mirroring the gap after 42 in WriteTo, so both methods skip
            // 43 and 44.
            this.tEffectInfo = (EffectInfo)_is.Read<EffectInfo>(tEffectInfo, 45, false);
            this.iPropsPermission = _is.Read<int>(iPropsPermission, 46, false);
            this.iTabId = _is.Read<int>(iTabId, 47, false);
            this.vExPresenterUid = (List<long>)_is.Read<List<long>>(vExPresenterUid, 48, false);
            this.vPropsPersonUid = (List<long>)_is.Read<List<long>>(vPropsPersonUid, 49, false);
            this.iPropsUseType = _is.Read<int>(iPropsUseType, 50, false);
            this.iPropsUpgradeType = _is.Read<int>(iPropsUpgradeType, 51, false);
            // Tag 52 is the highest tag in PropsItem. A stream with tags beyond it leaves this
            // object's members untouched for those tags.
            this.vInnerWebPropsNum = (List<string>)_is.Read<List<string>>(vInnerWebPropsNum, 52, false);
        }

        /// <summary>
        /// Builds a JceDisplayer over the given StringBuilder at the given nesting level, then
        /// prints each member with its property name as the label. The order is the same as the tag
        /// order. List and struct members go through the generic Display overload with the element
        /// or struct type. Printing is by name, so tags play no part here.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iPropsId, "iPropsId");
            _ds.Display(this.sPropsName, "sPropsName");
            _ds.Display(this.iPropsYb, "iPropsYb");
            _ds.Display(this.iPropsGreenBean, "iPropsGreenBean");
            _ds.Display(this.iPropsWhiteBean, "iPropsWhiteBean");
            _ds.Display(this.iPropsGoldenBean, "iPropsGoldenBean");
            _ds.Display(this.iPropsRed, "iPropsRed");
            _ds.Display(this.iPropsPopular, "iPropsPopular");
            _ds.Display(this.iPropsExpendNum, "iPropsExpendNum");
            _ds.Display(this.iPropsFansValue, "iPropsFansValue");
            _ds.Display<int>(this.vPropsNum, "vPropsNum");
            _ds.Display(this.iPropsMaxNum, "iPropsMaxNum");
            _ds.Display(this.iPropsBatterFlag, "iPropsBatterFlag");
            _ds.Display<int>(this.vPropsChannel, "vPropsChannel");
            _ds.Display(this.sPropsToolTip, "sPropsToolTip");
            _ds.Display<PropsIdentity>(this.vPropsIdentity, "vPropsIdentity");
            _ds.Display(this.iPropsWeights, "iPropsWeights");
            _ds.Display(this.iPropsLevel, "iPropsLevel");
            _ds.Display<DisplayInfo>(this.tDisplayInfo, "tDisplayInfo");
            _ds.Display<SpecialInfo>(this.tSpecialInfo, "tSpecialInfo");
            _ds.Display(this.iPropsGrade, "iPropsGrade");
            _ds.Display(this.iPropsGroupNum, "iPropsGroupNum");
            _ds.Display(this.sPropsCommBannerResource, "sPropsCommBannerResource");
            _ds.Display(this.sPropsOwnBannerResource, "sPropsOwnBannerResource");
            _ds.Display(this.iPropsShowFlag, "iPropsShowFlag");
            _ds.Display(this.iTemplateType, "iTemplateType");
            _ds.Display(this.iShelfStatus, "iShelfStatus");
            _ds.Display(this.sAndroidLogo, "sAndroidLogo");
            _ds.Display(this.sIpadLogo, "sIpadLogo");
            _ds.Display(this.sIphoneLogo, "sIphoneLogo");
            _ds.Display(this.sPropsCommBannerResourceEx, "sPropsCommBannerResourceEx");
            _ds.Display(this.sPropsOwnBannerResourceEx, "sPropsOwnBannerResourceEx");
            _ds.Display<long>(this.vPresenterUid, "vPresenterUid");
            _ds.Display<PropView>(this.vPropView, "vPropView");
            _ds.Display(this.iFaceUSwitch, "iFaceUSwitch");
            _ds.Display(this.iDisplayCd, "iDisplayCd");
            _ds.Display(this.iCount, "iCount");
            _ds.Display(this.iVbCount, "iVbCount");
            _ds.Display<string>(this.vWebPropsNum, "vWebPropsNum");
            _ds.Display(this.iPropsType, "iPropsType");
            _ds.Display(this.iPropsTypeLevel, "iPropsTypeLevel");
            _ds.Display<PropsIdentityGod>(this.vPropsIdentityGod, "vPropsIdentityGod");
            _ds.Display<EffectInfo>(this.tEffectInfo, "tEffectInfo");
            _ds.Display(this.iPropsPermission, "iPropsPermission");
            _ds.Display(this.iTabId, "iTabId");
            _ds.Display<long>(this.vExPresenterUid, "vExPresenterUid");
            _ds.Display<long>(this.vPropsPersonUid, "vPropsPersonUid");
            _ds.Display(this.iPropsUseType, "iPropsUseType");
            _ds.Display(this.iPropsUpgradeType, "iPropsUpgradeType");
            _ds.Display<string>(this.vInnerWebPropsNum, "vInnerWebPropsNum");
        }
    }

    /// <summary>
    /// A three-member record under tags 1 to 3. Its tEffectInfo is an EffectInfoV2 and its identity
    /// list holds AppIdentityV2, which are different types from the same-named members of
    /// PropsItem.
    /// </summary>
    public sealed class PropsMobileExtInfo : JceStruct
    {
        private int _iTabId;
        public List<AppIdentityV2> vAppIdentity { get; set; }
        public EffectInfoV2 tEffectInfo { get; set; }
        /// <summary>
        /// iTabId is tag 3 here but tag 47 in PropsItem. Each struct has its own tag space.
        /// </summary>
        public int iTabId
        {
            get { return _iTabId; }
            set { _iTabId = value; }
        }
        /// <summary>
        /// Writes the list, the nested struct and the int in ascending tag order. The list and
        /// struct properties are null until assigned.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vAppIdentity, 1);
            _os.Write(this.tEffectInfo, 2);
            _os.Write(this.iTabId, 3);
        }
        /// <summary>
        /// Reads tags 1 to 3 with required set to false. Any missing tag keeps the member's current
        /// value: null for the list and struct, 0 for iTabId on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vAppIdentity = (List<AppIdentityV2>)_is.Read<List<AppIdentityV2>>(vAppIdentity, 1, false);
            this.tEffectInfo = (EffectInfoV2)_is.Read<EffectInfoV2>(tEffectInfo, 2, false);
            this.iTabId = _is.Read<int>(iTabId, 3, false);
        }
        /// <summary>
        /// Prints the three members by name in tag order, using the generic overload for the list
        /// and the nested struct.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<AppIdentityV2>(this.vAppIdentity, "vAppIdentity");
            _ds.Display<EffectInfoV2>(this.tEffectInfo, "tEffectInfo");
            _ds.Display(this.iTabId, "iTabId");
        }
    }

    /// <summary>
    /// A request record that carries one long id under tag 1.
    /// </summary>
    public sealed class PropsNameReq : JceStruct
    {
        private long _lPropId;
        /// <summary>
        /// The id is a long here, while PropsItem.iPropsId is an int. A value above int.MaxValue
        /// fits this field but not the PropsItem one.
        /// </summary>
        public long lPropId
        {
            get { return _lPropId; }
            set { _lPropId = value; }
        }
        /// <summary>
        /// The whole encoding is this one tagged long.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPropId, 1);
        }
        /// <summary>
        /// If tag 1 is absent, lPropId keeps its current value, which is 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPropId = _is.Read<long>(lPropId, 1, false);
        }
        /// <summary>
        /// Creates a displayer and prints the single member in one expression, since there is
        /// nothing else to add.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.lPropId, "lPropId");
        }
    }

    /// <summary>
    /// A response record that carries one string under tag 1. Its field starts as the empty string,
    /// so it is never null before a read or assignment.
    /// </summary>
    public sealed class PropsNameRsp : JceStruct
    {
        private string _sPropsName = "";
        public string sPropsName
        {
            get { return _sPropsName; }
            set { _sPropsName = value; }
        }
        /// <summary>
        /// The string is written with the same three-argument overload used for every string in
        /// this file.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPropsName, 1, true);
        }
        /// <summary>
        /// A missing tag 1 leaves sPropsName as the empty string on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sPropsName = _is.Read<string>(sPropsName, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sPropsName, "sPropsName");
        }
    }

    /// <summary>
    /// A four-member record with three strings and one int. It serves as the element type of
    /// PropsPidInfo.vPcWebExtInfo.
    /// </summary>
    public sealed class PropsPcWebExtDynamicInfo : JceStruct
    {
        private string _sPropsWeb = "";
        private string _sPropStreamerResource = "";
        private string _sPropsPic108 = "";
        /// <summary>
        /// The frame rate starts at 30, not 0. A stream without tag 5, read into a new instance,
        /// therefore yields 30.
        /// </summary>
        private int _iPropStreamerFrameRate = 30;
        public string sPropsWeb
        {
            get { return _sPropsWeb; }
            set { _sPropsWeb = value; }
        }
        public string sPropStreamerResource
        {
            get { return _sPropStreamerResource; }
            set { _sPropStreamerResource = value; }
        }
        public string sPropsPic108
        {
            get { return _sPropsPic108; }
            set { _sPropsPic108 = value; }
        }
        public int iPropStreamerFrameRate
        {
            get { return _iPropStreamerFrameRate; }
            set { _iPropStreamerFrameRate = value; }
        }
        /// <summary>
        /// Tags here are 0, 1, 4 and 5: numbering starts at 0, and 2 and 3 are not used.
        /// sPropsPic108 sits at tag 4 even though it is the third field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPropsWeb, 0, true);
            _os.Write(this.sPropStreamerResource, 1, true);
            _os.Write(this.sPropsPic108, 4, true);
            _os.Write(this.iPropStreamerFrameRate, 5);
        }
        /// <summary>
        /// Reads the same four tags 0, 1, 4 and 5 with required set to false. Example: a stream
        /// with only tags 0 and 1 leaves sPropsPic108 as the empty string and
        /// iPropStreamerFrameRate at 30 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sPropsWeb = _is.Read<string>(sPropsWeb, 0, false);
            this.sPropStreamerResource = _is.Read<string>(sPropStreamerResource, 1, false);
            this.sPropsPic108 = _is.Read<string>(sPropsPic108, 4, false);
            this.iPropStreamerFrameRate = _is.Read<int>(iPropStreamerFrameRate, 5, false);
        }
        /// <summary>
        /// Prints the four members by name in tag order. The gap in tag numbers does not appear in
        /// the output.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sPropsWeb, "sPropsWeb");
            _ds.Display(this.sPropStreamerResource, "sPropStreamerResource");
            _ds.Display(this.sPropsPic108, "sPropsPic108");
            _ds.Display(this.iPropStreamerFrameRate, "iPropStreamerFrameRate");
        }
    }

    /// <summary>
    /// Six scalar members under tags 0 to 5 and two lists of nested structs under tags 6 and 7.
    /// Numbering starts at 0, as in PropsPcWebExtDynamicInfo and unlike PropsItem.
    /// </summary>
    public sealed class PropsPidInfo : JceStruct
    {
        private int _iItemType;
        private string _sPropsName = "";
        /// <summary>
        /// The three index fields are plain ints defaulting to 0, so a new instance that reads no
        /// tags 2 to 4 reports 0 for each.
        /// </summary>
        private int _iViewIdx;
        private int _iIdentityIdx;
        private int _iGodIdentityIdx;
        private string _sCornerMarkUrl = "";
        public int iItemType
        {
            get { return _iItemType; }
            set { _iItemType = value; }
        }
        public string sPropsName
        {
            get { return _sPropsName; }
            set { _sPropsName = value; }
        }
        public int iViewIdx
        {
            get { return _iViewIdx; }
            set { _iViewIdx = value; }
        }
        public int iIdentityIdx
        {
            get { return _iIdentityIdx; }
            set { _iIdentityIdx = value; }
        }
        public int iGodIdentityIdx
        {
            get { return _iGodIdentityIdx; }
            set { _iGodIdentityIdx = value; }
        }
        public string sCornerMarkUrl
        {
            get { return _sCornerMarkUrl; }
            set { _sCornerMarkUrl = value; }
        }
        /// <summary>
        /// Each list element is a full struct encoded with its own tags. For example, each
        /// PropsPcWebExtDynamicInfo in vPcWebExtInfo carries its tags 0, 1, 4 and 5 inside list tag
        /// 7.
        /// </summary>
        public List<PropsAppExtDynamicInfo> vAppExtInfo { get; set; }
        public List<PropsPcWebExtDynamicInfo> vPcWebExtInfo { get; set; }
        /// <summary>
        /// Writes tags 0 to 7 with no gaps, strings through the three-argument overload and the two
        /// lists last.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iItemType, 0);
            _os.Write(this.sPropsName, 1, true);
            _os.Write(this.iViewIdx, 2);
            _os.Write(this.iIdentityIdx, 3);
            _os.Write(this.iGodIdentityIdx, 4);
            _os.Write(this.sCornerMarkUrl, 5, true);
            _os.Write(this.vAppExtInfo, 6);
            _os.Write(this.vPcWebExtInfo, 7);
        }
        /// <summary>
        /// Reads tags 0 to 7 in the same order with required set to false. The two lists remain
        /// null on a new instance when tags 6 and 7 are absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iItemType = _is.Read<int>(iItemType, 0, false);
            this.sPropsName = _is.Read<string>(sPropsName, 1, false);
            this.iViewIdx = _is.Read<int>(iViewIdx, 2, false);
            this.iIdentityIdx = _is.Read<int>(iIdentityIdx, 3, false);
            this.iGodIdentityIdx = _is.Read<int>(iGodIdentityIdx, 4, false);
            this.sCornerMarkUrl = _is.Read<string>(sCornerMarkUrl, 5, false);
            this.vAppExtInfo = (List<PropsAppExtDynamicInfo>)_is.Read<List<PropsAppExtDynamicInfo>>(vAppExtInfo, 6, false);
            // Reading this list decodes each element through that element type's own ReadFrom, so
            // a change to PropsPcWebExtDynamicInfo's tags also changes what is read here.
            this.vPcWebExtInfo = (List<PropsPcWebExtDynamicInfo>)_is.Read<List<PropsPcWebExtDynamicInfo>>(vPcWebExtInfo, 7, false);
        }
        /// <summary>
        /// Prints the six scalars and then the two lists by name. The generic overload with the
        /// element type renders each nested struct.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.sPropsName, "sPropsName");
            _ds.Display(this.iViewIdx, "iViewIdx");
            _ds.Display(this.iIdentityIdx, "iIdentityIdx");
            _ds.Display(this.iGodIdentityIdx, "iGodIdentityIdx");
            _ds.Display(this.sCornerMarkUrl, "sCornerMarkUrl");
            _ds.Display<PropsAppExtDynamicInfo>(this.vAppExtInfo, "vAppExtInfo");
            _ds.Display<PropsPcWebExtDynamicInfo>(this.vPcWebExtInfo, "vPcWebExtInfo");
        }
    }
}
