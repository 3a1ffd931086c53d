/*
 * Message classes carrying string-to-string experiment maps for presenter and audience, plus an
 * empty signal. The maps stay null until a sender assigns them.
 */
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdPresenter
{
    public class PresenterExperiment
    {
        public Dictionary<string, string> PresenterExpInfo { get; set; }
    }

    public class AudienceExperiment
    {
        public Dictionary<string, string> AudienceExpInfo { get; set; }

        /// <summary>
        /// This flag defaults to true, so a sender must clear it explicitly.
        /// </summary>
        public bool IsSendToPresenter { get; set; } = true;
    }

    public class SelecteEngine
    {

    }
}
