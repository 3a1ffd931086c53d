namespace Zenterix.JiaoyouPage.Module
{
    // The state the seat popup sets for a companion master (normal, or staying on the seat);
    // SetOrderInvitationMasterState takes it as an int.
    public static class ELiveOrderInvitationMasterState
    {
        public const int SET_MASTER_STATE_NOMAL = 0;
        public const int SET_MASTER_STATE_STAY = 1;
    }
}
