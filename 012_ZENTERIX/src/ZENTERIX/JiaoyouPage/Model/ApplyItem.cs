/*
 * Bindable entry for one seat application. Every property except lUid raises a change notification
 * through Set, so bound views refresh when the property changes.
 */
using BelvaTra;
using BelvaTra.UI;
using System;

namespace Zenterix.JiaoyouPage.Model
{
    public class ApplyItem : ViewModelBase
    {
        /// <summary>
        /// A plain property that raises no notification, so a later change does not refresh
        /// bindings.
        /// </summary>
        public Int64 lUid { get; set; }

        private int _applyIndex = 0;
        public int ApplyIndex
        {
            get { return _applyIndex; }
            // The name string passed to Set must match the property name for bindings to refresh,
            // so renaming a property means updating its string too.
            set { Set("ApplyIndex", ref _applyIndex, value); }
        }

        private int _iSeatType = 0;
        public int iSeatType
        {
            get { return _iSeatType; }
            set { Set("iSeatType", ref _iSeatType, value); }
        }

        private bool _bIsHas = false;
        public bool bIsHas
        {
            get { return _bIsHas; }
            set { Set("bIsHas", ref _bIsHas, value); }
        }

        private string _sNick;
        public string sNick
        {
            get { return _sNick; }
            set { Set("sNick", ref _sNick, value); }
        }

        private string _sAvatarUrl;
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { Set("sAvatarUrl", ref _sAvatarUrl, value);}
        }

        private bool _bMasterStayApply = false;

        public bool bMasterStayApply
        {
            get { return _bMasterStayApply; }
            set { Set("bMasterStayApply", ref _bMasterStayApply, value); }
        }
    }
}
