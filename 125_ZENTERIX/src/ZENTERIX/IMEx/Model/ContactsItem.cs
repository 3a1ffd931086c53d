/*
 * A change-notifying contact profile holding a uid, nickname, avatar, signature, location, level,
 * subscribe flag, and fan and subscription counts. Setting either count also rewrites its display
 * string through FormatNumToString. Views can therefore bind to sFansNum or sSubscribeNum while
 * code writes only the integers.
 */
using System.Xml.Serialization;
using System.Windows;
using BelvaTra.UI;

namespace Zenterix.IMEx.Model
{
    public class ContactsItem : ViewModelBase
    {
        private int _iFansNum = 0;
        private int _iSubscribeNum = 0;

        private string _sAvatar = "";
        public string sAvatar { get { return _sAvatar; } set { Set<string>(nameof(sAvatar), ref _sAvatar, value); } }

        private string _sNick = "";
        public string sNick { get { return _sNick; } set { Set<string>(nameof(sNick), ref _sNick, value); } }

        private string _sSign = "";
        public string sSign { get { return _sSign; } set { Set<string>(nameof(sSign), ref _sSign, value); } }

        private string _sLocation = "";
        public string sLocation { get { return _sLocation; } set { Set<string>(nameof(sLocation), ref _sLocation, value); } }

        public int iFansNum
        {
            get { return _iFansNum; }
            set
            {
                Set<int>(nameof(iFansNum), ref _iFansNum, value);
                // Recomputed from the stored field on every assignment, so setting 25000 leaves
                // sFansNum as "2.50万".
                sFansNum = FormatNumToString(_iFansNum);
            }
        }

        public int iSubscribeNum
        {
            get { return _iSubscribeNum; }
            set
            {
                Set<int>(nameof(iSubscribeNum), ref _iSubscribeNum, value);
                sSubscribeNum = FormatNumToString(_iSubscribeNum);
            }
        }


        /// <summary>
        /// Normally written only by the iFansNum setter; a direct assignment lets the string
        /// disagree with the count until the count is next set.
        /// </summary>
        private string _sFansNum = "";
        public string sFansNum
        {
            get
            {
                return _sFansNum;
            }
            set
            {
                Set<string>(nameof(sFansNum), ref _sFansNum, value);
            }
        }

        private string _sSubscribeNum = "";
        public string sSubscribeNum
        {
            get
            {
                return _sSubscribeNum;
            }
            set
            {
                Set<string>(nameof(sSubscribeNum), ref _sSubscribeNum, value);
            }
        }

        private long _lUid = 0;
        public long lUid { get { return _lUid; } set { Set<long>(nameof(lUid), ref _lUid, value); } }

        private bool _bSubscribe = false;
        public bool bSubscribe { get { return _bSubscribe; } set { Set<bool>(nameof(bSubscribe), ref _bSubscribe, value); } }

        private int _iLevel = 0;
        public int iLevel { get { return _iLevel; } set { Set<int>(nameof(iLevel), ref _iLevel, value); } }

        /// <summary>
        /// A negative count gives an empty string, and 0 to 9999 print as plain digits. Values from
        /// 10000 to 99999999 are divided by 10000 and suffixed 万; larger ones are divided by
        /// 100000000 and suffixed 亿, both with two decimals. For example, 25000 gives "2.50万" and
        /// 150000000 gives "1.50亿". ToString("0.00") uses the current culture, so the decimal
        /// separator follows it.
        /// </summary>
        public string FormatNumToString(int num)
        {
            if (num < 0)
            {
                return "";
            }
            else if (num < 10000)
            {
                return num.ToString();
            }
            else if (num < 100000000)
            {
                double d = (double)num / 10000;
                return d.ToString("0.00") + "万";
            }
            else
            {
                double d = (double)num / 100000000;
                return d.ToString("0.00") + "亿";
            }
        }
    }
}
