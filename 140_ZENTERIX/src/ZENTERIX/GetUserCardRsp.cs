/*
 * Response for a user card, carried as a JCE struct with eleven fields at tags 0 to 10. Four
 * nested structs (UserBase, NobleInfo, GuardInfo and FansInfoDetail) come first at tags 0 to 3.
 * Then come subscription counts, a logo decoration URL, an age, a page URL and a DIY id, with a
 * UserRidePetInfo struct last at tag 10. WriteTo and ReadFrom use the same tag map, and Display
 * prints every field in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserCardRsp : JceStruct
    {
        /// <summary>
        /// All five struct-typed properties start as null, because default! only suppresses the
        /// warning, so each must be assigned before its data is expected in output.
        /// </summary>
        public UserBase tUsrBase { get; set; } = default!;
        public NobleInfo tNobleInfo { get; set; } = default!;
        public GuardInfo tGuardInfo { get; set; } = default!;
        public FansInfoDetail tFansInfo { get; set; } = default!;
        private int _iSubscribeStatus;
        public int iSubscribeStatus
        {
            get { return _iSubscribeStatus; }
            set { _iSubscribeStatus = value; }
        }
        /// <summary>
        /// iSubscribeStatus and iSubscribedCount are independent ints at tags 4 and 5, and nothing
        /// here keeps them consistent with each other.
        /// </summary>
        private int _iSubscribedCount;
        public int iSubscribedCount
        {
            get { return _iSubscribedCount; }
            set { _iSubscribedCount = value; }
        }
        private string _sLogoDecoUrl = "";
        public string sLogoDecoUrl
        {
            get { return _sLogoDecoUrl; }
            set { _sLogoDecoUrl = value; }
        }
        private int _iAge;
        public int iAge
        {
            get { return _iAge; }
            set { _iAge = value; }
        }
        private string _sUserPageUrl = "";
        public string sUserPageUrl
        {
            get { return _sUserPageUrl; }
            set { _sUserPageUrl = value; }
        }
        private int _iDiyId;
        public int iDiyId
        {
            get { return _iDiyId; }
            set { _iDiyId = value; }
        }
        public UserRidePetInfo tPetInfo { get; set; } = default!;
        /// <summary>
        /// String fields pass the extra true argument and numeric and struct fields do not, so keep
        /// that pattern when adding a field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUsrBase, 0);
            _os.Write(tNobleInfo, 1);
            _os.Write(tGuardInfo, 2);
            _os.Write(tFansInfo, 3);
            _os.Write(iSubscribeStatus, 4);
            _os.Write(iSubscribedCount, 5);
            _os.Write(sLogoDecoUrl, 6, true);
            _os.Write(iAge, 7);
            _os.Write(sUserPageUrl, 8, true);
            _os.Write(iDiyId, 9);
            _os.Write(tPetInfo, 10);
        }
        /// <summary>
        /// Every read is optional, so a response missing a tag leaves that property at its prior
        /// value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The nested reads return a base type, and each result is cast back to the declared
            // struct type at its tag.
            tUsrBase = (UserBase)_is.Read(tUsrBase, 0, false);
            tNobleInfo = (NobleInfo)_is.Read(tNobleInfo, 1, false);
            tGuardInfo = (GuardInfo)_is.Read(tGuardInfo, 2, false);
            tFansInfo = (FansInfoDetail)_is.Read(tFansInfo, 3, false);
            iSubscribeStatus = _is.Read(iSubscribeStatus, 4, false);
            iSubscribedCount = _is.Read(iSubscribedCount, 5, false);
            sLogoDecoUrl = _is.Read(sLogoDecoUrl, 6, false);
            iAge = _is.Read(iAge, 7, false);
            sUserPageUrl = _is.Read(sUserPageUrl, 8, false);
            iDiyId = _is.Read(iDiyId, 9, false);
            // tPetInfo sits at tag 10, so any new field needs a tag number not already used from 0
            // to 10.
            tPetInfo = (UserRidePetInfo)_is.Read(tPetInfo, 10, false);
        }
        /// <summary>
        /// Display labels each field with its property name in tag order, for debug text.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUsrBase, "tUsrBase");
            _ds.Display(tNobleInfo, "tNobleInfo");
            _ds.Display(tGuardInfo, "tGuardInfo");
            _ds.Display(tFansInfo, "tFansInfo");
            _ds.Display(iSubscribeStatus, "iSubscribeStatus");
            _ds.Display(iSubscribedCount, "iSubscribedCount");
            _ds.Display(sLogoDecoUrl, "sLogoDecoUrl");
            _ds.Display(iAge, "iAge");
            _ds.Display(sUserPageUrl, "sUserPageUrl");
            _ds.Display(iDiyId, "iDiyId");
            _ds.Display(tPetInfo, "tPetInfo");
        }
    }
}
