namespace ZENROLIX.ViewModel
{
    /// <summary>
    /// Local state of an official invitation card. Server states with no entry read as 1, still
    /// waiting; 3 to 5 disable the pay button, and 4 and 5 are final.
    /// </summary>
    public enum OfficialInvitationOrderLocalState
    {
        kNotPaid = 2,
        kHadPaid = 3,
        kTimeOut = 4,
        kCompleted = 5,
    }
}
