/*
 * Bindable row for a contact, holding the avatar, nick, signature, location, fan count, uid,
 * subscription flag and level. Each setter calls ViewModelBase.Set with the property name as a
 * literal string, so renaming a property without changing that string breaks its change
 * notifications.
 */
namespace Zenterix.IM.ViewModel
{
    using GalaSoft.MvvmLight;
    using System.Runtime.CompilerServices;

    internal class ContactsItem : ViewModelBase
    {
        /// <summary>
        /// All four strings default to empty, never null, until a caller assigns null.
        /// </summary>
        private string _sAvatar = "";
        private string _sNick = "";
        private string _sSign = "";
        private string _sLocation = "";
        private int _iFansNum;
        private long _lUid;
        private bool _bSubscribe;
        private int _iLevel;

        public string sAvatar
        {
            get
            {
                return this._sAvatar;
            }
            set
            {
                // Set compares the old and new values, writes the field and raises PropertyChanged
                // only on a real change; assigning the same nick twice raises nothing the second
                // time. The false argument turns off the messenger broadcast.
                base.Set<string>("sAvatar", ref this._sAvatar, value, false);
            }
        }

        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                base.Set<string>("sNick", ref this._sNick, value, false);
            }
        }

        public string sSign
        {
            get
            {
                return this._sSign;
            }
            set
            {
                base.Set<string>("sSign", ref this._sSign, value, false);
            }
        }

        public string sLocation
        {
            get
            {
                return this._sLocation;
            }
            set
            {
                base.Set<string>("sLocation", ref this._sLocation, value, false);
            }
        }

        public int iFansNum
        {
            get
            {
                return this._iFansNum;
            }
            set
            {
                base.Set<int>("iFansNum", ref this._iFansNum, value, false);
            }
        }

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                base.Set<long>("lUid", ref this._lUid, value, false);
            }
        }

        public bool bSubscribe
        {
            get
            {
                return this._bSubscribe;
            }
            set
            {
                // Bindings to the subscription state refresh only when this setter sees a change
                // from true to false or back.
                base.Set<bool>("bSubscribe", ref this._bSubscribe, value, false);
            }
        }

        public int iLevel
        {
            get
            {
                return this._iLevel;
            }
            set
            {
                base.Set<int>("iLevel", ref this._iLevel, value, false);
            }
        }
    }
}
