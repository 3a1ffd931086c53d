/*
 * Gathers what placing an order needs: the lMTUid and skill ids, channel and position values,
 * source type, pid and the owning window.
 */
using System.Collections.Generic;
using System.Windows;

namespace Zenterix.MessageBus.CmdJiaoYouOrder
{
    public class PlacingOrder
    {
        public long lMTUid { get; set; }
        /// <summary>
        /// iSkillId is a long despite its prefix.
        /// </summary>
        public long iSkillId { get; set; }
        public string sSignChannel { get; set; } = "";
        public string sSignChannelName { get; set; } = "";
        public string sPos { get; set; } = "";
        public int iPos { get; set; }
        public int iSrcType { get; set; }
        public long lPid { get; set; }

        /// <summary>
        /// The outer list is a public field, not a property, and starts null.
        /// </summary>
        public List<List<byte>> vAccompanyMasterSkillDetail;

        public Window wnd { get; set; }
    }
}
