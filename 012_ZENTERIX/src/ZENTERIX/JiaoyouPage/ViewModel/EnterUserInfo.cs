/*
 * Holds an entering user's id, nickname and avatar URL plus two user-id lists; strings and lists
 * start empty rather than null.
 */
using System.Collections.Generic;
using Zenterix.JiaoyouPage.Model;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public class EnterUserInfo
    {
        public long luid { get; set; }
        public string sNickName { get; set; } = "";
        public string sLogoURL { get; set; } = "";
        public List<long> vMicEffectUids { get; set; } = new List<long>();
        public List<long> vEnterToMicEffectUids { get; set; } = new List<long>();
    }
}
