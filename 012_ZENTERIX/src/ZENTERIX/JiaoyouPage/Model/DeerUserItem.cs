/*
 * View-model entry for one user. The nickname, avatar URI, noble level and item flag each go
 * through ViewModelBase.Set with their own property name, while lUid is a plain auto-property that
 * never goes through Set.
 */
using System.Windows;
using BelvaTra.UI;
using RalsaVel;
using VelreNex;

namespace Zenterix.JiaoyouPage.Model
{
    public class DeerUserItem : ViewModelBase
    {
        /// <summary>
        /// The backing fields start as empty strings and zeros, so the getters return these values
        /// until a setter runs.
        /// </summary>
        private string _sNickName = "";
        private string _sAvatarUri = "";
        private int _iNobleLevel = 0;
        private int _iHasItem = 0;
        public long lUid { get; set; }
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                // The name passed to Set is a separate string literal, so renaming the property
                // also means updating this string by hand.
                this.Set<string>("sNickName", ref this._sNickName, value);
            }
        }
        public string sAvatarUri
        {
            get
            {
                return _sAvatarUri;
            }
            set
            {
                this.Set<string>("sAvatarUri", ref this._sAvatarUri, value);
            }
        }
        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                this.Set<int>("iNobleLevel", ref this._iNobleLevel, value);
            }
        }
        /// <summary>
        /// Kept as an int rather than a bool; no range is checked here.
        /// </summary>
        public int iHasItem
        {
            get
            {
                return _iHasItem;
            }
            set
            {
                this.Set<int>("iHasItem", ref this._iHasItem, value);
            }
        }
    }
}
