namespace ZENTERIX
{
    /// <summary>
    /// Seat actions of the companion room's meeting request (iAction), as the Module generation's WatchVM sends them:
    /// the codes the JiaoYou and JiaoYouRoom generations send for the same actions (own mic on 13, off 12, apply 3,
    /// boss apply 15, agree 5, refuse 6, agree all bosses 32, all masters down 31).
    /// </summary>
    public enum EMeetingSeatAction
    {
        enumMeetingActionBeginMike = ELiveMeetingAction.LIVEMEETING_UNSILENCE,
        enumMeetingActionEndMike = ELiveMeetingAction.LIVEMEETING_SILENCE,
        enumMeetingActionNormalApply = ELiveMeetingAction.LIVEMEETING_APPLY_SEAT,
        enumMeetingActionBossApply = ELiveMeetingAction.LIVEMEETING_APPLY_CUSTOMER_SEAT,
        enumMeetingActionAgreeApply = ELiveMeetingAction.LIVEMEETING_OFFER_SEAT,
        enumMeetingActionRefuseApply = ELiveMeetingAction.LIVEMEETING_REJECT_SEAT,
        enumMeetingActionAgreeSeatApply = ELiveMeetingAction.LIVEMEETING_OFFER_SEAT_ALL_MASTER,
        enumMeetingActionMasterDown = ELiveMeetingAction.LIVEMEETING_KICK_ALL_MASTER,
    }
}
