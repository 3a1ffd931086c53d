namespace Zenterix.Association.ViewModel
{
    /// <summary>
    /// The log tag the data pages log under.
    /// </summary>
    internal static class ObserverFlags
    {
        public const string Association = "Association";
    }

    /// <summary>
    /// How the presenter stream list is filled: by time (0, as the other lists start) or by a searched word.
    /// </summary>
    internal enum EStreamDetailMode
    {
        BY_TIME_ORDERBY_IME = 0,
        BY_WORD_DONTCARE = 1,
    }

    partial class AssociationViewModel
    {
        private const string LogTag = "Association";

        /// <summary>
        /// Set by the page while it is shown.
        /// </summary>
        public bool bLoaded { get; set; }

        /// <summary>
        /// The presenter detail filters, sent as ints (1 being the first of each, as the view model resets them);
        /// the server values are not in the code.
        /// </summary>
        public enum DayType
        {
            DAY_SEVEN = 1,
            DAY_THIRTY,
            DAY_THISMONTH,
            DAY_LASTMONTH,
        }

        public enum OrderBy
        {
            ORDER_HOT = 1,
            ORDER_DURATION,
            ORDER_COUNT,
        }

        public enum OrderType
        {
            ORDER_DESC = 1,
            ORDER_ASC,
        }
    }
}
