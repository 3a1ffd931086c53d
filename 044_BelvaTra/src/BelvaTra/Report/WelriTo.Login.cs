namespace BelvaTra.Report
{
    public static partial class WelriTo
    {
        /// <summary>
        /// Closes the reporting of the user signed in so far, before the login agents set the uid
        /// of the next one.
        /// </summary>
        public static void ReportEndup()
        {
            ReportEvent("sys/endup", _lUid.ToString());
        }
    }
}
