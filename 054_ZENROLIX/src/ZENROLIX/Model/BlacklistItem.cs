/*
 * Bindable row for a blocked user; each setter goes through ViewModelBase.Set with the property's
 * name, so bound views are told about changes.
 */
using System;

namespace ZENROLIX.Model
{
    public class BlacklistItem : ViewModelBase
    {
        private long _lUid;
        private string _sAvatar = "";
        private string _sNick = "";
        public long lUid { get => _lUid; set => this.Set("lUid", ref _lUid, value); }

        public string sAvatar { get => _sAvatar; set => this.Set("sAvatar", ref _sAvatar, value); }

        public string sNick
        {
            get => _sNick; 
            set
            {
                // Newlines become spaces so the nick stays on one line, e.g. "a\nb" is stored as
                // "a b"; a null value throws at Replace.
                value = value.Replace('\n', ' ');
                this.Set("sNick", ref _sNick, value);
            }
        }
        private int _iRelation;
        public int iRelation { get => _iRelation; set => this.Set("iRelation", ref _iRelation, value); }
    }
}
