/*
 * Bindable row for a blocked user. Each setter goes through ViewModelBase.Set, which raises
 * PropertyChanged only when the new value differs.
 */
namespace Zenterix.IM.ViewModel
{
    using GalaSoft.MvvmLight;
    using System.Runtime.CompilerServices;

    internal class BlacklistItem : ViewModelBase
    {
        private long _lUid;
        /// <summary>
        /// Both strings start empty rather than null, so bindings show blank text before data
        /// arrives.
        /// </summary>
        private string _sAvatar = "";
        private string _sNick = "";

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                // The final false means the change is not also broadcast through the MvvmLight
                // messenger.
                base.Set<long>("lUid", ref this._lUid, value, false);
            }
        }

        public string sAvatar
        {
            get
            {
                return this._sAvatar;
            }
            set
            {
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
    }
}
