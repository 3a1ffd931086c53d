using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A user's public profile.
    /// </summary>
    public sealed class UserBase : JceStruct
    {
        private long _lUid = 0;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private string _sNickName = "";

        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        private string _sAvatarUrl = "";

        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }

        private int _iGender = 0;

        public int iGender
        {
            get { return _iGender; }
            set { _iGender = value; }
        }

        private int _iUserLevel = 0;

        public int iUserLevel
        {
            get { return _iUserLevel; }
            set { _iUserLevel = value; }
        }

        private long _lUserExp = 0;

        public long lUserExp
        {
            get { return _lUserExp; }
            set { _lUserExp = value; }
        }

        private string _sLocation = "";

        public string sLocation
        {
            get { return _sLocation; }
            set { _sLocation = value; }
        }

        private string _sArea = "";

        public string sArea
        {
            get { return _sArea; }
            set { _sArea = value; }
        }

        private string _sSign = "";

        public string sSign
        {
            get { return _sSign; }
            set { _sSign = value; }
        }

        private string _sZenterixId = "";

        public string sZenterixId
        {
            get { return _sZenterixId; }
            set { _sZenterixId = value; }
        }

        private long _lYYId = 0;

        public long lYYId
        {
            get { return _lYYId; }
            set { _lYYId = value; }
        }

        private int _iBirthday = 0;

        public int iBirthday
        {
            get { return _iBirthday; }
            set { _iBirthday = value; }
        }

        private int _iBindPhone = 0;

        public int iBindPhone
        {
            get { return _iBindPhone; }
            set { _iBindPhone = value; }
        }

        private int _iCertified = 0;

        public int iCertified
        {
            get { return _iCertified; }
            set { _iCertified = value; }
        }

        private int _iFreezeTime = 0;

        public int iFreezeTime
        {
            get { return _iFreezeTime; }
            set { _iFreezeTime = value; }
        }

        private int _iSubscribeToCount = 0;

        public int iSubscribeToCount
        {
            get { return _iSubscribeToCount; }
            set { _iSubscribeToCount = value; }
        }

        private int _iSubscribedCount = 0;

        public int iSubscribedCount
        {
            get { return _iSubscribedCount; }
            set { _iSubscribedCount = value; }
        }

        private string _sRegisterTime = "";

        public string sRegisterTime
        {
            get { return _sRegisterTime; }
            set { _sRegisterTime = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1);
            _os.Write(sAvatarUrl, 2);
            _os.Write(iGender, 3);
            _os.Write(iUserLevel, 4);
            _os.Write(lUserExp, 5);
            _os.Write(sLocation, 6);
            _os.Write(sArea, 7);
            _os.Write(sSign, 8);
            _os.Write(sZenterixId, 9);
            _os.Write(lYYId, 10);
            _os.Write(iBirthday, 11);
            _os.Write(iBindPhone, 12);
            _os.Write(iCertified, 13);
            _os.Write(iFreezeTime, 14);
            _os.Write(iSubscribeToCount, 15);
            _os.Write(iSubscribedCount, 16);
            _os.Write(sRegisterTime, 17);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 2, false);
            iGender = _is.Read(iGender, 3, false);
            iUserLevel = _is.Read(iUserLevel, 4, false);
            lUserExp = _is.Read(lUserExp, 5, false);
            sLocation = _is.Read(sLocation, 6, false);
            sArea = _is.Read(sArea, 7, false);
            sSign = _is.Read(sSign, 8, false);
            sZenterixId = _is.Read(sZenterixId, 9, false);
            lYYId = _is.Read(lYYId, 10, false);
            iBirthday = _is.Read(iBirthday, 11, false);
            iBindPhone = _is.Read(iBindPhone, 12, false);
            iCertified = _is.Read(iCertified, 13, false);
            iFreezeTime = _is.Read(iFreezeTime, 14, false);
            iSubscribeToCount = _is.Read(iSubscribeToCount, 15, false);
            iSubscribedCount = _is.Read(iSubscribedCount, 16, false);
            sRegisterTime = _is.Read(sRegisterTime, 17, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iGender, "iGender");
            _ds.Display(iUserLevel, "iUserLevel");
            _ds.Display(lUserExp, "lUserExp");
            _ds.Display(sLocation, "sLocation");
            _ds.Display(sArea, "sArea");
            _ds.Display(sSign, "sSign");
            _ds.Display(sZenterixId, "sZenterixId");
            _ds.Display(lYYId, "lYYId");
            _ds.Display(iBirthday, "iBirthday");
            _ds.Display(iBindPhone, "iBindPhone");
            _ds.Display(iCertified, "iCertified");
            _ds.Display(iFreezeTime, "iFreezeTime");
            _ds.Display(iSubscribeToCount, "iSubscribeToCount");
            _ds.Display(iSubscribedCount, "iSubscribedCount");
            _ds.Display(sRegisterTime, "sRegisterTime");
        }
    }
}
