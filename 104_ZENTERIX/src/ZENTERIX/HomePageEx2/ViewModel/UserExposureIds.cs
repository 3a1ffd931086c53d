/*
 * Holds one long identifier with a list of int-to-long maps.
 */
using System.Collections.Generic;

namespace Zenterix.HomePageEx2.ViewModel
{
    public class UserExposureIds
    {
        public long lUid { get; set; }
        /// <summary>
        /// No initializer, so this stays null until assigned.
        /// </summary>
        public List<Dictionary<int, long>> vExposureId { get; set; }
    }
}
