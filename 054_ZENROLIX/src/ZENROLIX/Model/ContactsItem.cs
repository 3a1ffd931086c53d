/*
 * Bindable profile card for a contact. Setting iFansNum or iSubscribeNum also rewrites the
 * matching display string through FormatNumToString, so views bound to sFansNum and sSubscribeNum
 * keep pace with the raw counts. Nick input is flattened to a single line.
 */
using System;

namespace ZENROLIX.Model
{
    public class ContactsItem : ViewModelBase
    {
        private string _sAvatar = "";
        private string _sNick = "";
        private string _sSign = "";
        private string _sLocation = "";
        private int _iFansNum = 0;
        private int _iSubscribeNum = 0;
        private string _sFansNum = "";
        private string _sSubscribeNum = "";
        private long _lUid = 0;
        private bool _bSubscribe;
        private int _iLevel;

        public string sAvatar { get => _sAvatar; set => this.Set("sAvatar", ref _sAvatar, value); }

        public string sNick
        {
            get => _sNick; 
            set
            {
                value = value.Replace('\n', ' ');
                this.Set("sNick", ref _sNick, value);
            }
        }

        public string sSign { get => _sSign; set => this.Set("sSign", ref _sSign, value); }

        public string sLocation { get => _sLocation; set => this.Set("sLocation", ref _sLocation, value); }
        public int iFansNum { get => _iFansNum; 
            set
            {
                this.Set("iFansNum", ref _iFansNum, value);
                // Formats the stored field after Set, so the display string is derived from the
                // same value the getter returns.
                sFansNum = FormatNumToString(_iFansNum);
            }
        }

        public int iSubscribeNum { get => _iSubscribeNum; 
            set
            { 
                this.Set("iSubscribeNum", ref _iSubscribeNum, value);
                sSubscribeNum = FormatNumToString(_iSubscribeNum);
            } 
        }

        public string sFansNum { get => _sFansNum; set => this.Set("sFansNum", ref _sFansNum, value); }

        public string sSubscribeNum { get => _sSubscribeNum; set => this.Set("sSubscribeNum", ref _sSubscribeNum, value); }

        public long lUid { get => _lUid; set => this.Set("lUid", ref _lUid, value); }

        public bool bSubscribe { get => _bSubscribe; set => this.Set("bSubscribe", ref _bSubscribe, value); }
        public int iLevel { get => _iLevel; set => this.Set("iLevel", ref _iLevel, value); }

        /// <summary>
        /// Negative gives an empty string. Under 10,000 gives the plain number. Under 100,000,000
        /// gives the count in units of 10,000 with two decimals and 万. Anything larger gives units
        /// of 100,000,000 with 亿. Examples: 9999 gives "9999" and 123456 gives "12.35万". The
        /// decimal separator follows the current culture.
        /// </summary>
        public string FormatNumToString(int num)
        {
            if (num < 0)
            {
                return "";
            }
            else if (num < (10000))
            {
                return num.ToString();
            }
            else if (num < (100000000))
            {
                double dLeft = 10000;
                double dDiv10K = (double)num / (double)dLeft;
                return dDiv10K.ToString("0.00") + "万";
            }
            else
            {
                // Since the input is an int, this branch tops out at int.MaxValue, which shows as
                // "21.47亿".
                double dLeft = 100000000;
                double dDiv10K = (double)num / (double)dLeft;
                return dDiv10K.ToString("0.00") + "亿";
            }
        }
    }
}
