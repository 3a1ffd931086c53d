/*
 * A change-notifying model for one blacklisted user, holding an id, an avatar string, a nickname
 * and a relation code. Each setter goes through the base class's Set with the property name, and
 * strings start empty while numbers start at zero.
 */
using System.Xml.Serialization;

namespace Zenterix.IMEx.Model
{
    public class BlacklistItem : BelvaTra.UI.ViewModelBase
    {
        private long _lUid = 0;
        public long lUid { get { return _lUid; } set { Set<long>(nameof(lUid), ref _lUid, value); } }

        private string _sAvatar = "";
        public string sAvatar { get { return _sAvatar; } set { Set<string>(nameof(sAvatar), ref _sAvatar, value); } }

        private string _sNick = "";
        public string sNick { get { return _sNick; } set { Set<string>(nameof(sNick), ref _sNick, value); } }

        private int _iRelation = 0;
        public int iRelation { get { return _iRelation; } set { Set<int>(nameof(iRelation), ref _iRelation, value); } }
    }
}
