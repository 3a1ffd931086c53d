/*
 * Sender uid, nick and message text of a chat line; the strings start null.
 */
using BelvaTra;
using BelvaTra.UI;
using System.Runtime.CompilerServices;


namespace Zenterix.CloudGame.ViewModel.Model
{
    public class OthersMsgItem
    {
        public long lUid { get; set; }
        public string sNick { get; set; }
        public string sMessage { get; set; }
    }
}
