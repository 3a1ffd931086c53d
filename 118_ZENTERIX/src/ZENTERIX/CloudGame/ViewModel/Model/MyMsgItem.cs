/*
 * Nick and text of a message; both start null.
 */
using System.Runtime.CompilerServices;

namespace Zenterix.CloudGame.ViewModel.Model
{
    internal class MyMsgItem
    {
        public string sNick { get; set; }
        public string sMessage { get; set; }
    }
}
